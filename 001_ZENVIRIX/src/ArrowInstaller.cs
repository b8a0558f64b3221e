using UnityEngine;

/// <summary>
/// Puts arrows on a shooter's link point: the default or skill arrows are installed, shown when
/// loaded, hidden when fired. Implemented explicitly by SingleArrowInstallerAdaptor and
/// AlternatingArrowInstaller.
/// </summary>
public interface ArrowInstaller
{
	/// <summary>
	/// The link point the next arrow leaves from.
	/// </summary>
	LinkPoint ActiveLinkPoint { get; }

	void InstallDefaultArrows(string arrowAssetName);
	void InstallSkillArrows(string arrowAssetName);

	void Fire();
	void Install();
	void Reload();
	void ShowAllArrows(bool show);

	Transform[] GetLoadedArrows();
}
