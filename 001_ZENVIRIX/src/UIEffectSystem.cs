/*
 * Drives a particle effect and its sound together. The ParticleSystem is taken from the object
 * that holds the first ParticleRenderqCtrl among the children. An FmodEffectSoundPlayer is added
 * if missing and set up with this object's name. Awake runs initialization, and the state
 * properties repeat it lazily while the system is unset; Play, Stop and the SetTarget methods use
 * the fields directly, so they need initialization done first.
 */
using UnityEngine;

public class UIEffectSystem : MonoBehaviour
{
	private ParticleSystem system;
	private ParticleRenderqCtrl control;
	private FmodEffectSoundPlayer effectSoundPlayer;
	
	public bool IsPlaying
	{
		get
		{
			CheckEffectSystem();
			return system.isPlaying;
		}
	}
	
	public bool IsPaused
	{
		get
		{
			CheckEffectSystem();
			return system.isPaused;
		}
	}
	
	public bool IsStopped
	{
		get
		{
			CheckEffectSystem();
			return system.isStopped;
		}
	}
	
	public bool PlayOnAwake
	{
		set
		{
			CheckEffectSystem();
			system.playOnAwake = value;
		}
		get
		{
			CheckEffectSystem();
			return system.playOnAwake;
		}
	}
	
	void Awake()
	{
		Initialize( this.gameObject );
	}
	
	void Start()
	{
		// playOnAwake is honoured in Start through Play, so the sound starts together with the
		// particles.
		if( system.playOnAwake )
			Play();
	}
	
	void CheckEffectSystem()
	{
		if( system == null )
			Initialize( this.gameObject );
	}
	
	void Initialize( GameObject fxObject )
	{
		if( control == null )
			control = fxObject.GetComponentInChildren<ParticleRenderqCtrl>();
		if( system == null )
			system = control.transform.GetComponent<ParticleSystem>();
		if( effectSoundPlayer == null )
		{
			effectSoundPlayer = NGUITools.AddMissingComponent<FmodEffectSoundPlayer>( fxObject );
			effectSoundPlayer.SetSoundInfo( fxObject.name );
		}
	}

	public void SetTargetLabel(UILabel label)
	{
		control.m_TargetLabel = label;
	}
	
	public void SetTargetSprite(UISprite sprite)
	{
		control.m_TargetSprite = sprite;
	}
	
	public void SetTargetTexture(UITexture texture)
	{
		control.m_TargetTexture  = texture;
	}

	public void Play(bool withChildren = true)
	{
		// An inactive object is switched on first so the effect can play.
		if( false == gameObject.activeSelf )
			gameObject.SetActive( true );
		
		system.Play( withChildren );
		
		if( effectSoundPlayer != null )
			effectSoundPlayer.Play();
	}
	
	public void Stop(bool withChildren = true)
	{
		system.Stop( withChildren );
		
		if( effectSoundPlayer != null )
			effectSoundPlayer.Stop();
	}
}
