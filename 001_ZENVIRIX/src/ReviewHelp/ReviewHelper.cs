/*
 * Holds the extra-id and state values that ReviewPopup also uses, and decides from the player's
 * first extra entry whether to open the review popup.
 */
using UnityEngine;

namespace ReviewHelp
{
    public class ReviewHelper
    {
        public enum eExtraId
        {
            Box = 1,
            Arena = 2,
            Victory = 3,
            ReviewPopup = 4,
        }

        public enum eStat
        {
            Inactive = 0,
            Active = 1,
        }

        public static void ShowReviewPopup()
        {
            var extraList = Cache.Me.ExtraList;

            // Opens only when the first extra entry has id 1 to 3, Box through Victory, with value
            // Active; a null or empty list opens nothing.
            if (extraList != null && extraList.Count > 0
                && extraList[0].ExtraId >= (int)eExtraId.Box
                && extraList[0].ExtraId <= (int)eExtraId.Victory
                && extraList[0].Value == (int)eStat.Active)
            {
                UIManager.BaseScene.ShowPopUpType(EPopUpType.ReviewPopup);
            }
        }

        static bool IsReview(l_Stage stage)
        {
            bool isReview = false;

            // A stage qualifies only on a first clear, and only when its id equals one of three
            // stage ids read from system variables.
            if (Cache.Me.IsStageFirstClear)
            {
                int firstStageId = l_SystemVariable.GetData<int>("ReviewStageId01");
                int secondStageId = l_SystemVariable.GetData<int>("ReviewStageId02");
                int thirdStageId = l_SystemVariable.GetData<int>("ReviewStageId03");

                isReview = stage.Id == firstStageId || stage.Id == secondStageId || stage.Id == thirdStageId;
            }

            return isReview;
        }
    }
}
