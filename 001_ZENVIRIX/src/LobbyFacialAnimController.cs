/*
 * Persistent singleton that makes the player's character blink now and then in the lobby. Init
 * subscribes to scene changes. Entering LobbyNew turns blinking on and restarts the timer, while
 * any other scene turns it off. Each Update re-fetches the facial component whenever the
 * character's skeleton object changes, then plays Blink once the interval has passed.
 */
using UnityEngine;

public class LobbyFacialAnimController : UnitySingletonPersistent<LobbyFacialAnimController> {
  private bool enableBlink = false;

  private PlayerAnimationFacial playerFacialComp = null;
  private GameObject myPlayerSkeletonObj = null;

  private float prevActionTime = 0.0f;

  public void Init(){
    GameManager.Instance.EvtChangeSceneState += OnChangeGameState;
  }

  public void EnableBlink(bool bEnable){
    this.enableBlink = bEnable;
  }


  private void OnChangeGameState( SceneType sceneType){
    if (sceneType == SceneType.LobbyNew){
      this.enableBlink = true;
      this.prevActionTime = Time.time;
    }
    else{
      this.enableBlink = false;
    }
  }

  private void Update(){
    this.CheckBlink();
  }

  private void CheckBlink(){
    if( this.enableBlink == false ) return;
    
    if( ModelManager.I.MyCharacter == null ) return;
	
    // pointer 확인.
    if( playerFacialComp == null || myPlayerSkeletonObj.GetInstanceID() != ModelManager.I.MyCharacter.SkeletalGameObject.GetInstanceID()){
      // 맞지 않으면 가져옴.
      if( ModelManager.I.MyCharacter.SkeletalGameObject != null){
        this.playerFacialComp = ModelManager.I.MyCharacter.SkeletalGameObject.GetComponent<PlayerAnimationFacial>();
        this.myPlayerSkeletonObj = ModelManager.I.MyCharacter.SkeletalGameObject;
      }
    }

    if( this.playerFacialComp != null ){
      float t = Time.time;
      // Example: with a 3 second interval and the last blink at 10.0, the next starts after 13.0,
      // but only when no facial animation is playing; the timer is not reset while waiting.
      if( (t - this.prevActionTime) > this.playerFacialComp.BlinkIntervalSec){
        if( this.playerFacialComp.IsPlaying() == false){
          playerFacialComp.PlayAnimationByName("Blink");
          this.prevActionTime = t;
        }
      }
    }
  }
}
