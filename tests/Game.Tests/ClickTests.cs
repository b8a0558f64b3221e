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
            using (var f = LobbyFixture.Boot())
            {
                f.Load();
                f.RunUntil(() => f.PatchQuestion() != null, 30000, "the patch question");
                f.Click(f.PatchQuestion(), "OkButton");
                f.RunUntil(() => f.Open<LoginAgreement>() != null, 30000, "the terms after the patch");

                LoginAgreement agreement = f.Open<LoginAgreement>();
                Assert.False(LoginAgreement.GetAgreement());
                f.Click(agreement, "Button");
                f.RunUntil(() => LoginAgreement.GetAgreement() && !agreement.gameObject.activeInHierarchy, 30000, "the consent stored");
                f.RunUntil(() => f.Open<SocialConnectView>() != null && f.Open<SocialConnectView>().TouchScreen.activeInHierarchy, 30000, "the touch screen after the terms");
            }
        }
    }
}
