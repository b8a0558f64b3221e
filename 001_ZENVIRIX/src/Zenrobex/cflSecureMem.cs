/*
 * A lazily created singleton that counts calls to CheckHack and, on every RoCheckTickInterval-th
 * call, asks its inner checker to also run its periodic routine; a nonzero result from the inner
 * checker means tampering was found. Objects registered through RegisterRo are handed to the inner
 * checker, which also answers IsHackSafe for them. Detected tampering goes through OnHacked, which
 * sets HackDetected, informs the inner checker and builds a GET report. Only the first report of
 * an instance is sent.
 */
using UnityEngine;

namespace Zenrobex
{
    public class cflSecureMem : IObfuscatorInclude
    {
        private cflSecureMem()
        {

            HackDetected = false;
            Notified = false;

            // randPool is static but filled here, which is why PickRandAtPool creates the instance
            // first; a byte index always falls inside its 256 entries.
            for (int i = 0; i < randPool.Length; ++i)
                randPool[i] = (uint)StaticRandom.Next();

            m_rand = new FLRandom();
            m_rand.Srand();
            // With the default 3600, the periodic routine runs on every 3600th CheckHack call.
            m_roTickInterval = 3600;
            m_curRoTick = 0;

            m_secStack = new cflSecureMem_inner(m_rand);
        }

        static public FLRandom StaticRandom = new FLRandom();
        private static uint[] randPool = new uint[256];
        private static cflSecureMem _Instance = null;
        public static uint PickRandAtPool(byte v) { if (_Instance == null) _Instance = new cflSecureMem(); return randPool[v]; }

        public static cflSecureMem Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new cflSecureMem();
                return _Instance;
            }
        }

        public bool Enabled
        {
            set { m_enabled = value; }
            get { return m_enabled; }
        }

        cflSecureMem_inner m_secStack;
        FLRandom m_rand;

        public bool HackDetected { set; get; }
        public bool Notified { set; get; }

        internal FLRandom Random
        {
            get { return m_rand; }
        }

        internal uint KeyNew
        {
            get { return (uint)m_rand.Next(); }
        }

        int m_roTickInterval;
        int m_curRoTick;

        public int RoCheckTickInterval
        {
            set { m_roTickInterval = value; }
            get { return m_roTickInterval; }
        }



        public void Clear()
        {
            m_secStack.Dispose();
        }


        private bool m_enabled = true;
        
        public int CheckHack()
        {
            if ( m_enabled == false )
                return 0;

            // Pre-increment counts this call: with interval 3600, calls 1 to 3599 pass false, call
            // 3600 passes true and resets the counter to 0. An interval of 0 or less makes every
            // call pass true.
            bool runRoutine = ++m_curRoTick >= m_roTickInterval;
            if (runRoutine == true)
                m_curRoTick = 0;

            int res = m_secStack.CheckHack(runRoutine);

            return res;
        }

        /// <summary>
        /// Only sets HackDetected when CheckHack returns nonzero; nothing here ends the
        /// application.
        /// </summary>
        public void IfHackAppQuit()
        {
            int res = CheckHack();
            if (res != 0)
            {
                HackDetected = true;
            }
        }

        bool m_bAlreadyReported;

        /// <summary>
        /// A ZenrobexBaseMono keeps in __xxx_MyCode the hash of its own fields (MonoHashFormatter,
        /// which leaves that field out); a different hash means the fields were changed behind it.
        /// </summary>
        public void MonoVerify(ZenrobexBaseMono mono)
        {
            uint hash = ZENVIRIX.MonoHashFormatter.Instance.DoHash(mono);
            // The stored value is cast to uint before comparing; on mismatch the stored value is
            // reported as ov and the fresh hash as cv.
            if ((uint)mono.__xxx_MyCode != hash)
                OnHacked(EHackType.IllegalRo, mono.GetType().Name, mono.__xxx_MyCode.ToString(), hash.ToString());
        }

        public void OnHacked(EHackType ht, string fieldName, string ov = "", string cv = "")
        {
            HackDetected = true;

            m_secStack.OnHacked(ht);
            // The query carries the account id, the old and current values and the battle mode;
            // the genuine flags are appended only when a GameManager instance exists.
            string uid = Cache.Me.Account.AccountId.ToString();
            string url = "http://log.game.example:20500/Tamperlogs/Add/";
            if (string.IsNullOrEmpty(url))
                return;
            url += fieldName + "/";
            url += uid + "?";
            url += "ov=" + ov + "&";
            url += "cv=" + cv + "&";
            url += "md=" + ((int)Cache.Room.BattleMode).ToString();
            if (UnitySingletonPersistent<GameManager>.ExistInstance())
            {
                url += "&";
                url += "gna=" + (GameManager.Instance.ApplicationGenuineAvailable ? "1" : "0") + "&";
                url += "gn=" + (GameManager.Instance.ApplicationGenuine ? "1" : "0");
            }
            ReportHack(url);
        }


        public void ReportHack(string url)
        {
            // m_bAlreadyReported is never reset, so later reports from this instance are dropped
            // even when their urls differ.
            if (m_bAlreadyReported == true)
                return;

            m_bAlreadyReported = true;
            Http.Instance.DoGet(url, null, null);
        }

        public int RegisterRo(IFLSCustom fo, bool isAuto = false)
        {
            // The return value is always 0, whatever the inner registration does.
            m_secStack.RegisterRo(fo, isAuto);
            return 0;
        }
        public void UnregisterRo(IFLSCustom fo)
        {
            m_secStack.UnregisterRo(fo);
        }
        /// <summary>
        /// The key argument is not passed on; this overload behaves like the one above.
        /// </summary>
        public void UnregisterRo(IFLSCustom fo, int with_key )
        {
            m_secStack.UnregisterRo(fo);
        }


        public bool IsHackSafe(IFLSCustom fo)
        {
            return m_secStack.IsHackSafe(fo);
        }
        public bool IsHackSafe(IFLSCustom fo, int with_key )
        {
            return m_secStack.IsHackSafe(fo);
        }
    }
}
