/*
 * Splash-video player built on the base video player. The screen starts in the ready color and
 * switches to the enable color once playback is running and has a texture. EndCallback fires after
 * the base end handling.
 */
using UnityEngine;

public class Four33SplashVideoManager : VideoManager {

  public System.Action EndCallback;

  protected override void OnStart() {
    base.OnStart();
    // 레디인듯
    screenMaterial.SetColor(ShaderPropertyIDs._Color, readyColor);
  }

  protected override void UpdatePlay()
  {
    if (mediaPlayerCtrler.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
      return;

    if (!colorBlendStart)
      return;

    if (screenMaterial.GetTexture(ShaderPropertyIDs._MainTex) == null)
      return;

    // 블렌드 하지 않는다면 바로 화면을 보여줌
    screenMaterial.SetColor(ShaderPropertyIDs._Color, enableColor);
  }

  public override void OnPlayEnd() {
    base.OnPlayEnd();
    if (EndCallback != null) EndCallback();
  }

}
