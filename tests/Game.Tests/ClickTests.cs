using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ClickTests
    {
        // Issue 4: clicks as the player makes them (SendMessage("OnClick") on the button's object, through its
        // UIButton to the handler its EventDelegate names): the patch question's OK starts the download, after
        // which the sign-in view asks for the terms; the agreement's button stores the consent (after its toast),
        // closes the popup and lets the sign-in go on to the touch screen.
        [Fact]
        public void PatchOkAndAgreementButtonRunTheirHandlers()
        {
            using (var start = new LoginStart())
            {
                Cache.Me.recentCertificate = null;
                start.RunUntil(() => LoginStart.Open<Popup_LabelOnlyPopup>() != null, "the patch question");
                LoginStart.Open<Popup_LabelOnlyPopup>().transform.Find("OkButton").gameObject.SendMessage("OnClick");
                start.RunUntil(() => LoginStart.Open<LoginAgreement>() != null, "the terms after the patch");

                LoginAgreement agreement = LoginStart.Open<LoginAgreement>();
                Assert.False(LoginAgreement.GetAgreement());
                agreement.transform.Find("Button").gameObject.SendMessage("OnClick");
                start.RunUntil(() => LoginAgreement.GetAgreement() && !agreement.gameObject.activeInHierarchy, "the consent stored");
                start.RunUntil(() => LoginStart.Open<SocialConnectView>().TouchScreen.activeInHierarchy, "the touch screen after the terms");
            }
        }
    }
}
