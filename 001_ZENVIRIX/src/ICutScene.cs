/*
 * Controls a cut scene's playback, visibility, teardown and camera.
 */
using UnityEngine;

public interface ICutScene {
    bool IsPlaying { get; } // 컷씬 재생 여부
	Camera CutSceneCamera { get; }


	void Play();
	void PlayReverse();
	void Stop();
	void SetActive(bool isActive);
	void Destroy();
}
