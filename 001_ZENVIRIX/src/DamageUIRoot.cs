/*
 * Singleton root for the battle HUD that forwards own damage, hp gain, ally slot and per-monster
 * numbers to their panels and tints the screen vignette. Monster panels are created per instance
 * id by Make3DTrackingPanel and looked up by that id. The battle-end event destroys them all and
 * releases the hp panel. Vignette tints fade in Update from the current color to a target over a
 * duration set by HudColor or HudColorReset. The ally panel is created from an asset bundle the
 * first time it is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageUIRoot : UnitySingleton< DamageUIRoot >
{
    public enum E_HUDState
    {
        Normal = 0,
        Danager = 1
    }

    private E_HUDState hudState = E_HUDState.Normal;

	public MyDamagePanel MyDamage;

	public HPPanel HpPanel;

    /// <summary>  이펙트가 연출 될 트랜스폼 [2014.06.02] */
	public Transform EffectTrans;

    private AllyPanel _allyPanel;
	public AllyPanel AllyPanel
	{
		get
		{
			if(_allyPanel == null)
			{
                // Built lazily under this object and reset to its origin and unit scale, so ally
                // calls made before any setup still find a panel.
                _allyPanel = GameObjectAllocator.Allocate( "Panel_Ally", "scenebattle.assetbundle", this.gameObject ).GetComponent<AllyPanel>();
                _allyPanel.transform.localPosition = Vector3.zero;
                _allyPanel.transform.localScale = Vector3.one;
			}
			return _allyPanel;	
		}
	}

    /// <summary>  주인공에게 받는 데미지를 화면 주변의 배경으로 표현하기 위한 위한 변수 [2014.06.02] */
	public UnityEngine.UI.Image Vignette;
    /// <summary>  Hud 연출을 위한 카메라 [2014.06.03] */
    public Camera cam;

    /// <summary>  Hud 색상 변경을 위한 변수들 [2014.06.02] */
    private bool isTransient = false;
    private Color oldColor;
    private Color newColor;
    private Color originColor;
    private float periodTime = 0.5f;
    private float elapsedTime;

    /// <summary>  monster 인스턴스 아이디 별로 hp 바와 damage 를 관리하기위해 만들었다 - 타격을 받으면 asset bundle 에서 읽어 Tracking3dPanel 을 생성하고, 사라지면 파괴한다 [2014.06.03] */
    private Dictionary<int, Tracking3DPanel> dictTrackingPanel = new Dictionary<int, Tracking3DPanel>();

    void Start() 
	{
        // At quality level 0 the vignette is switched off, which makes SetVignetteColor and
        // HudColor return without effect.
        if (Singleton<OptionInfo>.I.Quality == 0)
        {
            if (Vignette != null)
            {
                Vignette.enabled = false;
            }
        }
	
        BattleAllEvent.EvtBattleStart += OnEvtBattleStart;
        BattleAllEvent.EvtBattleEnd += OnEvtBattleEnd;
         
	}

    public void ChangeDangerHUD(bool bEnable)
    {
        E_HUDState state = bEnable ? E_HUDState.Danager : E_HUDState.Normal;
        // Repeating the current state does nothing, so the effect is not started or ended twice.
        if (state == this.hudState)
        {
            return;
        }

        string effectName = WorkaroundUtil.HudDangerEffect;
        if (bEnable)
        {
            UnitySingleton<EffectPlayer>.Instance.StartHUDEffect(effectName);
        }
        else
        {
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effectName);
        }
        // The vignette is hidden while the danger effect shows and re-enabled when it ends, even
        // if the quality check had turned it off.
        this.Vignette.enabled = !bEnable;

        this.hudState = state;
    }

    public void SetVignetteColor(Color color)
    {
       
        if (Vignette.enabled == false)
            return;

        Vignette.color = color;
        // Remembered as the color HudColorReset fades back to.
        originColor = color;
    }

    public void HudColor(Color color, float duration = 0.5f)
    {
        if (Vignette.enabled == false)
            return;

        // The fade runs from the current vignette color toward the given color.
        oldColor = Vignette.color;
        Vignette.color = oldColor;
        newColor = color;

        isTransient = true;
        periodTime = duration;
        elapsedTime = 0f;
    }

    public void HudColorReset()
    {
        // Fades back to the last SetVignetteColor color over a fixed 0.1 seconds; unlike HudColor
        // it runs even when the vignette is off.
        newColor = originColor;
        oldColor = Vignette.color;
        isTransient = true;
        periodTime = 0.1f;
        elapsedTime = 0f;
    }

	
	void Update () 
	{
	
        if (isTransient)
        {
            elapsedTime += Time.deltaTime;
            // t is the fraction of the duration elapsed; for example 0.25 s into a 0.5 s fade
            // gives t = 0.5, halfway between the two colors, and once t reaches 1 the target color
            // is set exactly and the fade stops.
            float t = elapsedTime / periodTime;
            if (t >= 1f)
            {
                isTransient = false;
                Vignette.color = newColor;
            }
            else
            {
                Vignette.color = Color.Lerp(oldColor, newColor, t);
            }
        }
	}

    protected override void OnDestroy() 
	{
        base.OnDestroy();
        // Unsubscribing keeps the static battle events from calling a destroyed root.
        BattleAllEvent.EvtBattleStart -= OnEvtBattleStart;
        BattleAllEvent.EvtBattleEnd -= OnEvtBattleEnd;
	}

    public void OnEvtBattleStart()
    {
        this.SetSummonModeTrackingPanel(false);     
    }

    public void OnEvtBattleEnd()
    {        
        foreach(var kv in this.dictTrackingPanel)
        {            
            UnityEngine.GameObject.Destroy(kv.Value.gameObject);
        }
        this.dictTrackingPanel.Clear();
        this.HpPanel.Release();
    } 

    public void ShowUI(bool show)
    {
       
        cam.enabled = show;
        Canvas canv = this.GetComponent<Canvas>();
        if (canv != null)
        {
            canv.enabled = show;
        }
        
    }

    public void Make3DTrackingPanel( int instID, string name )
    {

        GameObject go = GameObjectAllocator.Allocate("DamagePanel", "scenebattle.assetbundle", this.gameObject);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.name = string.Format("DamagePanel[{0}:{1}]", name, instID);
        Tracking3DPanel panel = go.GetComponent<Tracking3DPanel>();
        panel.InstanceId = instID;
         
        // Add throws if a panel already exists for this id, after the new panel object has been
        // allocated.
        this.dictTrackingPanel.Add( instID, panel );
    }

    public Tracking3DPanel GetTrackingPanel( int instId )
    {
        Tracking3DPanel panel = null;
        if (this.dictTrackingPanel.TryGetValue(instId, out panel))
        {
            return panel;
        }
        return null;
    }

    public void SetSummonModeTrackingPanel(bool summonmode)
    {
        foreach (KeyValuePair<int, Tracking3DPanel> kv in dictTrackingPanel)
        {
            Tracking3DPanel panel = kv.Value;
            panel.EnableSummonMode = summonmode;
        }
    }

    public void ShowMyDamageByType( MyDamagePanel.GotHitType type, int damage)
    { 
        this.MyDamage.SetMyDamageText(type, damage);
    }
  
    public void ShowHpUpByType(HPPanel.HPType type, int amount)
    {
        this.HpPanel.SetHPUpText(type, amount);
    }
    

	//////////////////////////////////////////////////////////////////////////
	// ALLY DAMAGE TEXTS
	public void AssignAllySlotByPlayerId(long playerid)
	{
		this.AllyPanel.AssignAllySlotByPlayerId(playerid);
	}

	public void ShowSlotDamageTextByType(long playerid, AllySlot.SlotType type, int damageOrHp)
	{
		this.AllyPanel.SetSlotDamageTextByType(playerid, type, damageOrHp);
	}

  
    public void ShowTracking3DdamageByType(Tracking3DPanel.GiveDamageType type, int damage, Transform targetTr, Vector3 localPos, int instId, long sourceId = 0)
    {
        // GetTrackingPanel returns null for an id with no panel, so these calls need
        // Make3DTrackingPanel to have run for instId first.
        GetTrackingPanel(instId).SetGiveDamageText(type, damage, targetTr, localPos, sourceId);

    }

    public void ShowTracking3DHeadshotCombo(int index, Transform targetTr, Vector3 localPos, int instId)
    {
        GetTrackingPanel(instId).SetHeadshotComboText(index, targetTr, localPos);
    }
} 
