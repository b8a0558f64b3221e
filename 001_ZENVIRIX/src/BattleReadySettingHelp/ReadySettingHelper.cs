/*
 * Holds an empty region for action item ready settings.
 */
namespace BattleReadySettingHelp
{
    public class ReadySettingHelper
    {
        #region Action Item
        #endregion
    }
}
