/*
 * Drives boss-phase visuals. SetSkyBoxColorByPhase starts a 0.5-second fade of the skybox tint
 * toward the phase color and plays the phase BGM, and Update advances that fade every frame.
 * SetMonsterColorByPhase passes the phase's monster color to the current enemy when it is a
 * TheMonster. SkyMaterial lazily copies RenderSettings.skybox and installs the copy, so tint
 * changes do not touch the original material. Update uses instMat directly, so SkyMaterial must
 * have been read first, which SetSkyBoxColorByPhase does.
 */
using UnityEngine;



public class SkyBoxPhaseCtrl : MonoBehaviour
{
    public UnityEngine.Color32[] PhaseColors;
	public UnityEngine.Color32[] MonsterColors;
private UnityEngine.Material instMat;
	public UnityEngine.Material SkyMaterial
	{
		get
		{
			if(instMat == null)
			{
				var old = RenderSettings.skybox;
				instMat = new Material(old);
				RenderSettings.skybox = instMat;
			}
			return instMat;
		}
	}

	TheCreature BossEnemy { get {return Singleton<PlayerManager>.Instance.AnyEnemy.Creature;}}
	
	bool isTransient = false;
	UnityEngine.Color oldColor;
	UnityEngine.Color newColor;
	float elapsedTime = 0;
	float periodTime = 0.5f;
	
	public void SetSkyBoxColorByPhase(int phaseInd)
	{
		// Negative indices pass this check, and the array access below then throws.
		if(phaseInd >= PhaseColors.Length)
		{
			throw new Hwal2ClientException( Hwal2ClientErrorCode.AISkyBoxPhaseOutOfIndexBoundary, string.Format("Phase Index is out of boudary, ind={0}, listlength={1}", phaseInd, PhaseColors.Length), null);
		}
		
		var skyMat = SkyMaterial;
		elapsedTime = 0;
		// The fade starts from the current tint, so a phase change in the middle of a fade
		// continues from the partly blended color.
		oldColor = skyMat.GetColor(ShaderPropertyIDs._Tint);
		newColor = PhaseColors[phaseInd];
		isTransient = true;
        BgmUtil.PlayBattlePhaseBgm(phaseInd);
	}
	public void SetMonsterColorByPhase(int phaseInd)
	{
		if(phaseInd >= MonsterColors.Length)
		{
			throw new Hwal2ClientException( Hwal2ClientErrorCode.AISkyBoxPhaseOutOfIndexBoundary, string.Format("Phase Index is out of boudary, ind={0}, listlength={1}", phaseInd, MonsterColors.Length), null);
		}

		var monster = BossEnemy as TheMonster;
		
		if(monster != null)
		{
			var endColor = (UnityEngine.Color)(MonsterColors[phaseInd]);
			monster.ChangePhaseColor(true, endColor);
		}
    }

    void Update()
    {
		if(isTransient)
		{
			elapsedTime += Time.deltaTime;
			// With periodTime 0.5, after 0.25 s t is 0.5 and the tint is halfway there. t is
			// clamped to 1 on the last step, so the final color is exact.
			float t = elapsedTime/periodTime;
			if(t>=1f)
			{
				t=1;
				isTransient = false;
			}
				
			var curColor = UnityEngine.Color.Lerp(oldColor, newColor, t);
			instMat.SetColor(ShaderPropertyIDs._Tint, curColor);
		}
    }
}
