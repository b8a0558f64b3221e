// Stands in for the game's lobby server: the lobby area's state and rules (look-ups, one-time link codes).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        class Otp { public Account Account; public DateTime Expires; }
        readonly Dictionary<string, Otp> otps = new Dictionary<string, Otp>();
        readonly Random otpRandom = new Random();

        /// <summary>A player of any account, or null.</summary>
        public Player FindAnyPlayer(long playerId)
        {
            return accounts.Values.SelectMany(a => a.Players).FirstOrDefault(p => p.Row.PlayerId == playerId);
        }

        /// <summary>How long a link code holds (l_SystemVariable OtpExpiredTime; ten minutes when the table has none).</summary>
        public int OtpSeconds()
        {
            string value;
            return systemValues.TryGetValue((int)SystemVariable.OtpExpiredTime, out value) ? int.Parse(value) : 600;
        }

        /// <summary>A new eight-digit code for the account (its earlier code no longer holds).</summary>
        public string IssueOtp(Account account, int seconds)
        {
            foreach (var old in otps.Where(o => o.Value.Account == account).Select(o => o.Key).ToList())
                otps.Remove(old);
            string code;
            do code = otpRandom.Next(10000000, 100000000).ToString(); while (otps.ContainsKey(code));
            otps[code] = new Otp { Account = account, Expires = DateTime.Now.AddSeconds(seconds) };
            return code;
        }

        /// <summary>
        /// The caller's sign-in now loads the code's account (a code is used once). False for an unknown or
        /// expired code, or one of the caller's own account.
        /// </summary>
        public bool LinkWithOtp(Account caller, string code)
        {
            Otp otp;
            if (code == null || !otps.TryGetValue(code, out otp) || otp.Expires < DateTime.Now || otp.Account == caller)
                return false;
            otps.Remove(code);
            byPlatformId[caller.Platform + ":" + caller.PlatformId] = otp.Account;
            return true;
        }
    }
}
