/*
 * Records a battle as a stream of tick-stamped binary records and plays that stream back to drive
 * the same battle. While recording, objects write state into a shared 512-byte frame buffer
 * through OnFirstUpdate and AddLateUpdate, and touches and packets are appended as they occur.
 * ReplayStream packs it all into a 51200-byte static buffer that spills to a temporary file, which
 * EndExit copies out. On replay, ReplayStream slides the file through that buffer,
 * cRecordEntity.make decodes records, and the manager dispatches packets, touches and frame data
 * tick by tick. Calls run RecordInit or ReplayInit, InputActivate, per-tick updates,
 * InputDeactivate, EndExit, and FLRandom's seed is chained each tick in both modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ZENVIRIX;
using Hwal2.Replay;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Thrift;
using Thrift.Protocol;
using Zenrobex;
using static PELVEDEX.Hwal2.Net.NetHwal2;

namespace Hwal2.Replay
{
    /// <summary>
    /// 리플레이 매니저
    ///   - 전투를 녹화한다
    ///   - 플레이시 녹화 본으로 재생한다
    /// </summary>
    public class ReplayManager : Singleton<ReplayManager>, IPacketRecorder, IPacketReplayServer
    {
        //------------------------------------------------------------

        public enum EUiKind : byte
        {
            /// <summary>
            /// Stored as one byte in InputTouch records and handed back to BattleUIManager on
            /// replay. BowPull starts at 0 and the members after it count up from there, while
            /// ItemSlot is pinned to 0x80. ItemSlot touches also carry the slot id in the record's
            /// int argument.
            /// </summary>
            BowPull = 0x00,
            BowRelease,
            CrossBow,

            Sound_Press,
            Sound_Click,
            Sound_Pick,
            Sound_Hover,
            ItemSlot = 0x80,
        }

        /// <summary>
        /// Both flags need m_enable as well as the mode. InputDeactivate and EndExit clear m_enable
        /// but not m_mode, so after input ends these turn false while Mode still reports Record or
        /// Replay until Reset or the next init.
        /// </summary>
        public bool bOnRecording => m_mode == EMode.Record && m_enable;
        public bool bOnReplaying => m_mode == EMode.Replay && m_enable;

        // 수동 재생을 막기 위해 추가합니다.
        public bool IsReplayMode
        {
            // Setting false drops straight to None, even from Record. Setting true only switches
            // the mode: the reader, lists and stream that ReplayInit prepares are not created
            // here.
            get => m_mode == EMode.Replay;
            set {
                if (value)
                    m_mode = EMode.Replay;
                else
                    m_mode = EMode.None;
            }
        }
        public bool IsRecordingMode => m_mode == EMode.Record;
        public EMode Mode => m_mode;

        /// <summary>
        /// Both the first-update flags and the per-tick flags must equal this value before a cycle
        /// counts as complete. 6 is bits 1 and 2, so two object kinds (values 1 and 2) must report:
        /// kind 1 sets 2, kind 2 sets 4, and 2 | 4 == 6.
        /// </summary>
        private const int cnst_ActiveObjectMask = 6;

        private bool m_enable;                  // 조건에 의해 사용 여부를 결정해야 한다.
        private bool m_onInput;                 // 조건에 의해 각 틱에 대한 녹화/재생을 하도록 해야 한다.
        private EMode m_mode = EMode.None;      // 어떤 모드로 사용하는 지를 알아야 한다.

        // for update
        private int m_seed;                 // for randomize
        /// <summary>
        /// Scratch space for one tick. In Record mode m_updateFrameWriter writes into it. In Replay
        /// mode a stored payload is copied in and m_updateFrameReader reads it from offset 0. Both
        /// wrap this same fixed array, so one tick's combined payload cannot grow past 512 bytes.
        /// </summary>
        private readonly byte[] bufferForUpdatePerFrame = new byte[512];
        /// <summary>
        /// Held as long, but every record stores it as ushort, and the replay lookups compare
        /// against (ushort)m_tick. From 65536 on, the stored value wraps to 0.
        /// </summary>
        private long m_tick;

        /// <summary>
        /// Bit sets indexed by 1 &lt;&lt; kind. This one gathers objects that finished their first
        /// update and is reset only by init, Reset or InputActivate in Replay mode.
        /// </summary>
        private int m_doneFirstUpdateFlag;
        /// <summary>
        /// Objects that reported their late update in the current tick; cleared to 0 when the tick
        /// closes.
        /// </summary>
        private int m_doneUpdateFlag;
        /// <summary>
        /// Objects switched off through ToggleReplayableObject; OR-ed into the tick check so a tick
        /// can close without them.
        /// </summary>
        private int m_disabledReplayable;
        /// <summary>
        /// Only one of these two exists at a time: RecordInit creates the writer and nulls the
        /// reader, and ReplayInit does the opposite. EndExit closes whichever is set.
        /// </summary>
        private BinaryWriter m_updateFrameWriter;
        private BinaryReader m_updateFrameReader;
        /// <summary>
        /// OnceAllow lets the next RecordInit record even when AutoRecordOff is set, and Prevented
        /// blocks recording outright. EndExit clears both, and InputActivate in Record mode also
        /// clears OnceAllow.
        /// </summary>
        private bool m_recordFlagOnceAllow;
        private bool m_recordFlagPrevented;

        /// <summary>
        /// Replay-only collections, created by ReplayInit and nulled by EndExit or Reset. The
        /// replay paths assume they exist, so those calls must come between ReplayInit and EndExit.
        /// </summary>
        private List<cReplayResponseAwaiter> m_replayResponseWaitings;
        /// <summary>
        /// Frame fragments and FrameSetup records decoded from the stream that are waiting to be
        /// picked up by object kind and tick.
        /// </summary>
        private List<cRecordFrameBase> m_replayResolvers;
        /// <summary>
        /// Noti processors keyed by the RPC type's full name. Recorded noti packets are routed by
        /// the part of their type name before the last '+'.
        /// </summary>
        private Dictionary<string, cRpcProcessor> m_replayNotiMap;

        /// <summary>
        /// 응답이 없는 Packet 목록
        /// </summary>
        private static List<Type> m_excludeResponsePacket;

        public ReplayManager() : base()
        {
            m_excludeResponsePacket = new List<Type>();
            m_excludeResponsePacket.Add(typeof(BattleRoomRpc.LoadingKeepAlive_result));
            m_excludeResponsePacket.Add(typeof(BattleRoomRpc.Ping_result));
            m_excludeResponsePacket.Add(typeof(BattleEmoticonRPC.BattleEmoticonBroadcast_result));

            // Measures how many bytes BinaryWriter uses for a float before any recording or replay
            // starts.
            ReplayStream.InitEnv();
        }

        /// <summary>
        /// In None mode this returns an empty string at once and changes nothing. Otherwise it
        /// closes the frame writer or reader and drops the replay lists. Record mode flushes and
        /// copies the temporary file to sdir/sfname and returns sfname only if that succeeded. The
        /// mode itself is left as it was.
        /// </summary>
        public string EndExit(string sdir, string sfname)
        {
            if (m_mode == EMode.None)
                return string.Empty;

            if (m_updateFrameWriter != null)
            {
                m_updateFrameWriter.Close();
                m_updateFrameWriter = null;
            }

            if (m_updateFrameReader != null)
            {
                m_updateFrameReader.Close();
                m_updateFrameReader = null;
            }

            m_replayResponseWaitings = null;
            m_replayResolvers = null;

            string sret = string.Empty;
            System.Exception recordException = null;
            // A failure in FinalizeRecord is held in recordException and rethrown only after the
            // tick and flags below are reset, so the manager never stays enabled after a failed
            // save.
            if (m_mode == EMode.Record)
            {
                string destPath = Path.Combine(sdir, sfname);
                try
                {
                    // Returns false if a record error was flagged earlier or the copy failed;
                    // File.Copy without overwrite fails when the destination file already exists.
                    if (ReplayStream.FinalizeRecord(destPath))
                    {
                        sret = sfname;
                    }
                }
                catch (System.Exception e)
                {
                    recordException = e;
                    sret = string.Empty;
                }
            }
            else if (m_mode == EMode.Replay)
            {
                ReplayStream.FinalizeReplay();
            }

            m_tick = 0;
            m_enable = false;
            m_onInput = false;
            m_recordFlagOnceAllow = m_recordFlagPrevented = false;

            if (recordException != null)
                throw recordException;
            return sret;
        }

        public void SetRecordFlagForThisBattle(bool a_onceAllow, bool a_forcelyStop)
        {
            // 녹화 강제 중단 플래그
            m_recordFlagOnceAllow = a_onceAllow;
            m_recordFlagPrevented = a_forcelyStop;
        }

        // 화면 이동에 따른 상태 디폴트 초기화를 위해 추가합니다.
        public void Reset()
        {
            this.m_mode = EMode.None;
            m_enable = false;
            m_onInput = false;

            m_doneFirstUpdateFlag = m_doneUpdateFlag = 0;
            m_disabledReplayable = 0;
            m_replayResolvers = null;
            m_replayResponseWaitings = null;
            m_replayNotiMap = null;
        }

        // update--------------------------------------------------------

        private bool DoneFirstUpdate(EReplayableObject ro)
        {
            // C# uses only the low five bits of an int shift count, so this matches the & 0x1f
            // used by the setter.
            bool bDone = (0 != (m_doneFirstUpdateFlag & (1 << (byte)ro)));
            return bDone;
        }
        private void SetDoneFirstUpdate(EReplayableObject ro)
        {
            m_doneFirstUpdateFlag |= (1 << ((byte)ro & 0x1f));
        }

        /// <summary>
        /// Runs its work once per object per session. In Record mode it writes a FrameSetup record
        /// with the object's initial state. In Replay mode it hands the object its stored
        /// FrameSetup. Once the flags reach cnst_ActiveObjectMask, recording writes the
        /// FirstUpdateEnd tag, and replay drops leftover setups and prefetches the entities of the
        /// first tick.
        /// </summary>
        public void OnFirstUpdate(EReplayableObject ro, Action<BinaryWriter> cbRecord, Action<BinaryReader> cbReplay)
        {
            // Before InputActivate sets m_onInput, calls return without marking the object done,
            // so the first update is retried on a later call.
            if (m_mode == EMode.None || !m_onInput)
                return;

            if (!DoneFirstUpdate(ro))
            {
                try
                {
                    if (m_mode == EMode.Record)
                    {
                        addFirstUpdateImpl(ro, cbRecord);
                    }
                    else
                    {
                        // m_doneFirstUpdateFlag == 0 holds only for the first object in the
                        // session. So the stream is scanned up to FirstUpdateEnd once, and later
                        // objects pick from the setups already collected.
                        fetchFirstUpdateImpl(m_doneFirstUpdateFlag == 0, ro, cbReplay);
                    }
                }
                catch (System.Exception e)
                {
                    // The object is still marked done below even after an error, so the mask can
                    // complete and ticks keep advancing; the recording itself is flagged failed.
                    ReplayStream.triggerRecordError(e);
                }

                SetDoneFirstUpdate(ro);
                if (m_doneFirstUpdateFlag == cnst_ActiveObjectMask)
                {
                    if (m_mode == EMode.Record)
                    {
                        ReplayStream.writeTag(ERecordTag.FirstUpdateEnd);
                    }
                    else if (m_mode == EMode.Replay)
                    {
                        // Setups no object claimed are discarded before per-tick frames start to
                        // arrive, so they cannot match by kind and tick later.
                        if (m_replayResolvers.Count > 0)
                            m_replayResolvers.Clear();

                        fetchReplayEntityPerUpdateImpl();
                    }
                }
            }
        }

        public void InputActivate()
        {
            // Restarting at tick 0 matches the recorder, whose first FrameSetup and Frame records
            // are stamped from 0.
            m_tick = 0;
            if (m_mode == EMode.Replay)
            {
                m_doneFirstUpdateFlag = m_doneUpdateFlag = 0;
                m_disabledReplayable = 0;
                // Drives ReplayTagTo to completion synchronously. Packets and touches recorded
                // before the Ready tag are dispatched on the way, so their callbacks run before
                // m_onInput turns on.
                processTagTo(ERecordTag.Ready);

                m_onInput = true;
            }
            else if (m_mode == EMode.Record)
            {
                m_onInput = true;
                // Written at tick 0; on replay, InputActivate consumes records up to this tag
                // before input starts.
                m_recordFlagOnceAllow = false;      // 다음부터 녹화 할지 결정은 Room 상태에 의존합니다 ( BAN, 연습모드, Drill 등... )
                ReplayStream.writeTag(ERecordTag.Ready);
            }
        }
        public void InputDeactivate()
        {
            // Runs at most once per activation, because the finally block clears m_onInput.
            if (m_onInput == false)
                return;

            try
            {
                if (m_mode == EMode.Record)
                {
                    // The End tag carries the last tick reached, truncated to ushort like every
                    // other record.
                    ReplayStream.writeTag(ERecordTag.End, (ushort)m_tick);
                }
                else if (m_mode == EMode.Replay)
                {
                    // ReplayTagTo stops on the End tag without consuming it, so it stays current
                    // and later fetches see the stream as finished.
                    processTagTo(ERecordTag.End);
                }
            }
            catch
            {
            }
            finally
            {
                // Errors while writing or replaying the End tag are ignored, and input and enable
                // flags are still cleared.
                m_onInput = false;
                m_enable = false;
            }
        }

        public void SetupRand(int a_seed)
        {
            // The generator is seeded with a_seed and its next value becomes m_seed. When
            // recording is enabled, RecordInit later puts the raw a_seed back into m_seed, so the
            // first frame stores a_seed itself.
            m_seed = a_seed;
            RandSync();
        }
        public void RandSync()
        {
            // Seeding with m_seed and drawing the next value is the same step updateRecodingImpl
            // and FetchReplayLateUpdate run per tick, so both modes walk one identical chain of
            // seeds.
            FLRandom.Instance.Srand(m_seed);
            m_seed = FLRandom.Instance.Next();
        }

        //------------------------------------------------------------------
        // 녹화 기능
        //------------------------------------------------------------------

        /// <summary>전투 시작시 초기화</summary>
        public void RecordInit(int a_seed)
        {
            // Works out whether this battle is recorded and, if so, switches to Record mode with a
            // cleared frame buffer and fresh stream. Otherwise the mode drops to None and the
            // recording hooks return early.
            bool bEnable = false;

            // 진입 조건
            do
            {
                // Recording needs (OnceAllow or AutoRecordOff unset), no fake match, no forced
                // stop, not already in Replay mode, and no block from ControlTower. The
                // do/while(false) only groups these steps.
                bEnable = m_recordFlagOnceAllow || !Singleton<OptionInfo>.I.AutoRecordOff;
                bEnable = bEnable && !GameConst.isFakeMatch(Cache.Me.MatchingStyle);
                bEnable = bEnable && !m_recordFlagPrevented && m_mode != EMode.Replay;
                bEnable = bEnable && !Cache.ControlTower.BlockRecord();

            } while (false);

            // m_onInput stays false until InputActivate, so nothing tick-based is written before
            // the Ready tag.
            m_enable = bEnable;
            m_onInput = false;

            //
            SetupRand(a_seed);

            //
            m_updateFrameReader = null;
            // Flags start empty so the first-update and per-tick cycles begin again for this
            // battle.
            m_doneFirstUpdateFlag = m_doneUpdateFlag = 0;
            m_disabledReplayable = 0;

            if (bEnable)
            {
                m_mode = EMode.Record;
                m_tick = 0;
                // Overrides the value SetupRand derived, so the first FrameEnd fragment carries
                // a_seed.
                m_seed = a_seed;

                // reset buffer
                Array.Clear(bufferForUpdatePerFrame, 0, bufferForUpdatePerFrame.Length);
                // The MemoryStream over a fixed array cannot grow. Writing past 512 bytes throws
                // NotSupportedException, which the callers catch and turn into a record error.
                m_updateFrameWriter = new BinaryWriter(new MemoryStream(bufferForUpdatePerFrame));

                // Static stream state is reset here; record writes before this point would go to a
                // closed or stale writer.
                ReplayStream.InitRecord();
            }
            else
            {
                m_mode = EMode.None;
            }
        }

        /// <summary>
        /// The writer is rewound so this object's bytes start at offset 0, and exactly the bytes it
        /// wrote become the FrameSetup payload. On replay, cRecordFrameSetup takes the payload's
        /// first byte as the object kind, so cbRecord must write its kind first.
        /// </summary>
        private void addFirstUpdateImpl(EReplayableObject ro, Action<BinaryWriter> cbRecord)
        {
            m_updateFrameWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            cbRecord(m_updateFrameWriter);
            ReplayStream.writeFrameSetup(bufferForUpdatePerFrame, (int)m_updateFrameWriter.BaseStream.Position, (ushort)m_tick);
        }

        /// <summary>
        /// Clearing the bit re-enables the object; setting it lets ticks close without that
        /// object's late update, in both recording and replay.
        /// </summary>
        public void ToggleReplayableObject(EReplayableObject ro, bool b_on)
        {
            if (b_on)
            {
                // clear
                m_disabledReplayable &= ~(1 << ((byte)ro & 0x1f));
            }
            else
            {
                // bit-on
                m_disabledReplayable |= (1 << ((byte)ro & 0x1f));
            }
        }

        /// <summary>
        /// Each object appends one fragment per tick after its first update is done. The first
        /// report of a tick (flags 0) rewinds the writer, and later reports append. cRecordFrame
        /// reads a fragment as a length byte followed by that many bytes starting with the kind
        /// byte, so cbRecord must write in that shape. When all required bits are in,
        /// updateRecodingImpl closes the frame.
        /// </summary>
        public void AddLateUpdate(EReplayableObject ro, Action<BinaryWriter> cbRecord)
        {
            try
            {
                // 녹화중
                if (m_mode == EMode.Record && DoneFirstUpdate(ro))
                {
                    if (m_updateFrameWriter != null)
                    {
                        if (m_doneUpdateFlag == 0)
                        {
                            m_updateFrameWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                        }
                    }

                    m_doneUpdateFlag |= (1 << ((byte)ro & 0x1f));
                    // The bit is set even when input is off, so ticks can still close and
                    // updateRecodingImpl can keep counting.
                    if (m_onInput)
                    {
                        cbRecord(m_updateFrameWriter);
                    }

                    if ((m_doneUpdateFlag | m_disabledReplayable) == cnst_ActiveObjectMask)
                    {
                        updateRecodingImpl();
                    }
                }
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }

        // 타이머를 제어합니다.
        private void updateRecodingImpl()
        {
            // Appends the closing fragment: length 5, kind End, then the 4-byte seed in force this
            // tick, and writes the frame. For example, object fragments of 1+9 and 1+5 bytes plus
            // this 6-byte fragment give len = 22. The seed is then chained and handed to the room,
            // which FetchReplayLateUpdate repeats with the stored seed.
            if (m_onInput)
            {
                m_updateFrameWriter.Write((byte)5);                         // length : objKind(1) + seed(4)
                m_updateFrameWriter.Write((byte)EReplayableObject.End);
                m_updateFrameWriter.Write(this.m_seed);

                int len = (int)m_updateFrameWriter.BaseStream.Position;
                ReplayStream.writeFrame((ushort)m_tick, bufferForUpdatePerFrame, len);

                // refresh seed
                FLRandom.Instance.Srand(m_seed);
                m_seed = FLRandom.Instance.Next();

                Cache.Room.RandSync(FLRandom.Instance);
                m_tick++;
            }
            else if (m_tick > 0)
            {
                // 틱은 계속 증가 시킨다.
                m_tick++;
            }

            // 다음 Tick 준비
            m_doneUpdateFlag = 0;
        }

        /// <summary>
        /// Marks the recording failed: later writes return early, and FinalizeRecord deletes the
        /// temporary file and reports failure.
        /// </summary>
        public void TriggerRecordError()
        {
            if (m_mode == EMode.Record)
            {
                ReplayStream.triggerRecordError(null);
            }
        }


        public float BowPullTimestamp { get; private set; }

        public void BowTrigger_OnPull()
        {
            // The timestamp is updated on every pull, even when nothing is being recorded.
            BowPullTimestamp = UnityEngine.Time.realtimeSinceStartup;

            if (!bOnRecording || !m_onInput)
                return;

            try
            {
                ReplayStream.writeTouch((ushort)m_tick, EUiKind.BowPull);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }
        public void BowTrigger_OnRelease()
        {
            if (!bOnRecording || !m_onInput)
                return;

            try
            {
                ReplayStream.writeTouch((ushort)m_tick, EUiKind.BowRelease);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }
        /// <summary>
        /// Returns true whether or not it recorded anything.
        /// </summary>
        public bool CrossbowTrigger_OnTouch()
        {
            if (bOnRecording && m_onInput )
            {
                try
                {
                    ReplayStream.writeTouch((ushort)m_tick, EUiKind.CrossBow);
                }
                catch (System.Exception e)
                {
                    ReplayStream.triggerRecordError(e);
                }
            }
            return true;
        }

        /// <summary>
        /// slotId is stored as the record's int argument and returned to InvokeInputByReplay on
        /// playback.
        /// </summary>
        public void ItemSlot_OnTouch(int slotId)
        {
            if (!bOnRecording || !m_onInput)
                return;

            try
            {
                ReplayStream.writeTouch((ushort)m_tick, EUiKind.ItemSlot, slotId);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }

        /// <summary>
        /// The kind is recorded as given, so any EUiKind value passes through this path, not only
        /// the sound ones.
        /// </summary>
        public void BowTrigger_Sound(EUiKind kind)
        {
            if (!bOnRecording || !m_onInput)
                return;

            try
            {
                ReplayStream.writeTouch((ushort)m_tick, kind);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }

        public void OnRecvResponseHooked(Type t, TBase pktObj, bool a_isVoid, System.Exception a_ex)
        {
            // Response types in the exclusion list are dropped here, which matches
            // RegisterReplayHandler never awaiting them during replay.
            if (m_excludeResponsePacket.Contains(t))
            {
                return;
            }

            RecordResponsePacket(t, pktObj, a_isVoid, a_ex);
        }

        public void OnRecvOnewayHooked(TBase pktObj)
        {
            // noti-packet 전용
            RecordNotiPacket(pktObj);
        }

        public void RecordNotiPacket(TBase pkt)
        {
            // Unlike the touch hooks, packet recording does not need m_onInput, so packets
            // arriving before Ready or after End are written too.
            if (!bOnRecording)
                return;
            try
            {
                ReplayStream.writeNotiPacket((ushort)m_tick, pkt);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }

        public void RecordResponsePacket(Type t, TBase pkt, bool a_isVoid, System.Exception a_ex)
        {
            if (!bOnRecording)
                return;

            try
            {
                ReplayStream.writeResponsePacket((ushort)m_tick, t, pkt, a_isVoid, a_ex);
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
        }

        //------------------------------------------------------------------
        // 리플레이 관련
        //------------------------------------------------------------------

        private class cReplayResponseAwaiter
        {
            public Type ResponseType;
            public ushort tick;
            public Delegate resultCallback;
        }

        public void ReplayInit(string a_path)
        {
            // Replay runs as its own matching style, and LeptonController's emulation mode is
            // switched on for the battle.
            Cache.Me.MatchingStyle = EMatchingStyle.PvpReplay;

            m_enable = true;
            m_doneFirstUpdateFlag = m_doneUpdateFlag = 0;
            m_disabledReplayable = 0;
            m_updateFrameWriter = null;

            // reset buffer
            Array.Clear(bufferForUpdatePerFrame, 0, bufferForUpdatePerFrame.Length);
            // The reader reads the same shared buffer that ArrayCopy fills during replay.
            m_updateFrameReader = new BinaryReader(new MemoryStream(bufferForUpdatePerFrame));

            this.m_mode = EMode.Replay;
            LeptonController.Battle.isEmulMode = true;
            // Input stays off until InputActivate consumes up to the Ready tag.
            m_onInput = false;
            m_tick = 0;

            m_replayResponseWaitings = new List<cReplayResponseAwaiter>();
            m_replayNotiMap = new Dictionary<string, cRpcProcessor>();
            m_replayResolvers = new List<cRecordFrameBase>();

            // Opens the replay file and loads its first window into the static buffer.
            ReplayStream.InitReplay(a_path);
        }

        /// <summary>
        /// 첫 Match 관련 Noti 패킷을 찾는다.
        /// </summary>
        public void ReplayEnter(Action<TBase> cbMatch, ERecordKind stop_kind = ERecordKind.Tag)
        {
            try
            {
                cRecordEntity re;
                while ((re = ReplayStream.getCurEntity()) != null)
                {
                    if (re.kind == ERecordKind.PacketNoti)
                    {
                        ReplayStream.stepReplay();

                        cRecordNotiPacket rp = (cRecordNotiPacket)re;
                        if (rp.pkt is PvPMatchNotiRpc.PvPMatchCompleteNoti_args)
                            cbMatch(rp.pkt);
                        else
                            cbMatch(null);

                        return;
                    }

                    if (re.kind == stop_kind)
                        break;

                    ReplayStream.stepReplay();
                }
            }
            catch
            {
            }

            cbMatch(null);
        }

        // RegisterRpcProcessor에 일단 외부 전용으로 선언한다.
        // 많지 않은 Noti프로세서가 이것을 넘어선다는 것은 새로운 Rpc를 개발한다는 것이다.
        private class cRpcProcessor
        {
            public TProcessor ps;
            public List<MethodInfo> miList;
            public cRpcProcessor(string a_rpcName, TProcessor a_ps)
            {
                ps = a_ps;

                List<MethodInfo> mil;
                if (!rpcMethods.TryGetValue(a_rpcName, out mil))
                {
                    MethodInfo[] mis = a_ps.GetType().GetMethods();
                    mil = new List<MethodInfo>();
                    foreach (MethodInfo mi in mis)
                    {
                        if (mi.Name.StartsWith("InvokeBack_") && mi.Name.EndsWith("_args"))
                            mil.Add(mi);
                    }
                    rpcMethods[a_rpcName] = mil;
                }
                miList = mil;
            }

            private static Dictionary<string, List<MethodInfo>> rpcMethods = new Dictionary<string, List<MethodInfo>>();
        }

        /// <summary>
        /// Rpc 의 스탭 레코드에 프로세서 객체를 등록한다, Processor 에 대한 Cache 고려
        /// </summary>
        public TProcessor RegisterReplayNotiRpc(Type a_rpcType, TProcessor ps)
        {
            if (bOnReplaying)
            {
                // A later registration under the same full name replaces the earlier one. ps is
                // returned unchanged, so a caller can wrap processor creation with this call.
                m_replayNotiMap[a_rpcType.FullName] = new cRpcProcessor(a_rpcType.FullName, ps);
            }
            return ps;
        }

        /// <summary>
        /// Request 메소드 호출 후 콜백 등록
        /// </summary>
        /// <param name="a_cb">응답 콜백 (결과, 예외)</param>
        public void RegisterReplayHandler(Delegate a_cb, Type a_responseType)
        {
            if (bOnReplaying)
            {
                if (m_excludeResponsePacket.Contains(a_responseType))
                {
                    return;
                }

                cReplayResponseAwaiter h = new cReplayResponseAwaiter()
                {
                    ResponseType = a_responseType,
                    tick = (ushort)m_tick,
                    resultCallback = a_cb
                };
                m_replayResponseWaitings.Add(h);
            }
        }

        // 리플레이 해석이 주업무, 재생은 뷰에서 수행
        private void processTagTo(ERecordTag a_tag, Action<cRecordEntity> cbFound = null)
        {
            IEnumerator e = ReplayTagTo(a_tag, (re) => {
                if (cbFound != null)
                    cbFound(re);
                return true;
            });
            while (e.MoveNext()) {}
        }

        /// <summary>
        /// Coroutine that consumes one record per step and yields between them. A record of to_kind
        /// (and, for packets, a non-null packet of type t or any type when t is null) is optionally
        /// dispatched and passed to cbFound, ending the search. Other records, including packets of
        /// the wrong type, go through processRecordEntity. End of stream or a dispatch error ends
        /// with cbFound(null).
        /// </summary>
        public IEnumerator ReplayPacketTo(ERecordKind to_kind, Type t, bool a_just_resolve, Func<cRecordEntity, bool> cbFound)
        {
            cRecordEntity re = null;
            while ((re = ReplayStream.getCurEntity()) != null)
            {
                ReplayStream.stepReplay();

                if (re.kind == to_kind)
                {
                    if (to_kind == ERecordKind.PacketNoti || to_kind == ERecordKind.PacketResponse)
                    {
                        cRecordPacket re_pkt = (cRecordPacket)re;
                        if (re_pkt.pkt != null)
                        {
                            if (t == null || re_pkt.pkt.GetType() == t)
                            {
                                if (a_just_resolve)
                                {
                                    try
                                    {
                                        if (re.kind == ERecordKind.PacketResponse)
                                            resolveResponsePacket(re);
                                        else
                                            resolveNotiPacket(re);
                                    }
                                    catch
                                    {
                                        // If resolving the matching packet throws, the caller
                                        // receives null instead of the record.
                                        re = null;
                                    }
                                }

                                cbFound(re);
                                yield break;
                            }
                        }
                    }
                    else
                    {
                        cbFound(re);
                        yield break;
                    }
                }

                try
                {
                    processRecordEntity(re);
                }
                catch
                {
                    break;
                }

                yield return null;
            }

            cbFound(null);
        }

        /// <summary>
        /// Coroutine that walks to a given tag. Tag records are consumed except End, which stays
        /// current. The target tag goes to cbFound. An End tag that is not the target runs
        /// processRecordEntity, which turns input off, and ends with cbFound(null). Non-tag records
        /// are consumed and dispatched, yielding one step per record.
        /// </summary>
        public IEnumerator ReplayTagTo(ERecordTag to_tag, Func<cRecordEntity, bool> cbFound)
        {
            cRecordEntity re = null;
            while ((re = ReplayStream.getCurEntity()) != null)
            {
                if (re.kind == ERecordKind.Tag)
                {
                    cRecordTag re_tag = (cRecordTag)re;
                    if (re_tag.tag != ERecordTag.End)
                        ReplayStream.stepReplay();

                    if (re_tag.tag == to_tag)
                    {
                        cbFound(re);
                        yield break;
                    }

                    if (re_tag.tag == ERecordTag.End)
                    {
                        processRecordEntity(re);
                        break;
                    }

                }
                else
                    ReplayStream.stepReplay();

                try
                {
                    processRecordEntity(re);
                }
                catch
                {
                    break;
                }

                yield return null;
            }

            cbFound(null);
        }

        /// <summary>
        /// Returns without calling cbReplay when no setup matches this object and tick.
        /// </summary>
        private void fetchFirstUpdateImpl(bool a_need_fetch, EReplayableObject ro, Action<BinaryReader> cbReplay)
        {
            //
            if (a_need_fetch)
            {
                processTagTo(ERecordTag.FirstUpdateEnd);
            }

            //
            int idx = m_replayResolvers.FindIndex((x) => x.objKind == ro && x.tick == (ushort)m_tick);
            if (idx >= 0)
            {
                cRecordFrameBase r = m_replayResolvers[idx];
                // ArrayCopy puts the whole payload, starting with the kind byte, at the start of
                // the shared buffer. The reader is rewound so cbReplay reads it from offset 0.
                r.ArrayCopy(bufferForUpdatePerFrame);

                m_updateFrameReader.BaseStream.Seek(0, SeekOrigin.Begin);

                cbReplay(m_updateFrameReader);
                m_replayResolvers.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Loads the next batch of records ahead of the objects' late updates. It runs only after
        /// every first update is done and from tick 1 on, since tick 0 was already fetched when the
        /// first-update mask completed. Errors are shown as battle exceptions instead of being
        /// stored as a stream error.
        /// </summary>
        public void FetchReplayPreUpdate()
        {
            try
            {
                if (m_mode != EMode.Replay)
                    return;
                if (m_doneFirstUpdateFlag != cnst_ActiveObjectMask)
                    return;
                if (m_tick == 0)
                    return;

                fetchReplayEntityPerUpdateImpl();

            }
            catch (System.Exception e)
            {
                RpcExceptionHandling.ShowBattleException(e);
            }
        }

        /// <summary>
        /// Does nothing once the End tag is current. Otherwise it takes records, skipping those
        /// stamped before m_tick, and dispatches the rest. It stops after a Frame record (its
        /// fragments queued) or when takeEntity reaches End, so one call covers the packets and
        /// touches up to and including the next frame.
        /// </summary>
        private void fetchReplayEntityPerUpdateImpl()
        {
            cRecordEntity re = ReplayStream.getCurEntity();
            if (re != null && re.isEndTag())
                return;

            while (ReplayStream.takeEntity(out re))
            {
                if (re.tick < m_tick)
                    continue;

                bool bBreakFlag = processRecordEntity(re);
                if (bBreakFlag)
                    break;
            }
        }

        /// <summary>
        /// Replay counterpart of AddLateUpdate. It hands the object its fragment for this tick and,
        /// once all required bits are set, reseeds and advances the tick. Returns false outside
        /// Replay mode, before the first-update mask is complete, or after an error.
        /// </summary>
        public bool FetchReplayLateUpdate(EReplayableObject ro, Action<BinaryReader> cbReplay)
        {
            try
            {
                if (m_mode != EMode.Replay)
                    return false;

                if (m_doneFirstUpdateFlag != cnst_ActiveObjectMask)
                    return false;

                //
                if (m_onInput)
                {
                    // FrameSetup 구하기
                    int idx = m_replayResolvers.FindIndex((x) => x.objKind == ro && x.tick == (ushort)m_tick);
                    if (idx >= 0)
                    {
                        cRecordFrameBase r = m_replayResolvers[idx];
                        r.ArrayCopy(bufferForUpdatePerFrame);

                        m_updateFrameReader.BaseStream.Seek(0, SeekOrigin.Begin);

                        cbReplay(m_updateFrameReader);
                        m_replayResolvers.RemoveAt(idx);
                    }
                }
                // 시드 교체
                m_doneUpdateFlag |= (1 << ((byte)ro & 0x1f));
                // When the tick closes, the FrameEnd fragment supplies the seed the recorder used
                // for it. Seeding with it and drawing Next reproduces the recorder's step: if tick
                // t stored S, both sides end with m_seed = Next after Srand(S), and Room.RandSync
                // sees the same generator state.
                if ((m_doneUpdateFlag | m_disabledReplayable) == cnst_ActiveObjectMask)
                {
                    if (m_onInput)
                    {
                        int idxEnd = m_replayResolvers.FindIndex((x)
                            => x.kind == ERecordKind.FrameEnd && x.tick == (ushort)m_tick);

                        if (idxEnd >= 0)
                        {
                            cRecordFrameEnd rc = (cRecordFrameEnd)m_replayResolvers[idxEnd];
                            m_seed = rc.seed;
                            FLRandom.Instance.Srand(m_seed);
                            m_seed = FLRandom.Instance.Next();

                            Cache.Room.RandSync(FLRandom.Instance);

                            m_replayResolvers.RemoveAt(idxEnd);
                        }
                    }
                    // The tick advances even with input off, keeping the count aligned with the
                    // recorder's updateRecodingImpl once ticks have started.
                    m_tick++;
                    m_doneUpdateFlag = 0;

                    // Fragments no object claimed this tick are dropped so they cannot match a
                    // later tick.
                    if (m_replayResolvers != null && m_replayResolvers.Count > 0)
                        m_replayResolvers.Clear();
                }

                return true;
            }
            catch (System.Exception e)
            {
                ReplayStream.triggerRecordError(e);
            }
            return false;
        }

        /// <summary>
        /// The first waiting handler whose type equals the packet's exact type is removed and
        /// called. A response with no waiting handler is dropped. The return value is always true.
        /// </summary>
        private bool resolveResponsePacket(cRecordEntity re)
        {
            cRecordResponsePacket re_pkt = (cRecordResponsePacket)re;

            int idx = m_replayResponseWaitings.FindIndex((x) => x.ResponseType == re_pkt.pkt.GetType());
            if (idx >= 0)
            {
                cReplayResponseAwaiter rw = m_replayResponseWaitings[idx];
                m_replayResponseWaitings.RemoveAt(idx);

                if (re_pkt.isVoid)
                    rw.resultCallback.DynamicInvoke(new object[] { re_pkt.resultException });
                else
                    rw.resultCallback.DynamicInvoke(new object[] { re_pkt.GetSuccess(), re_pkt.resultException });
            }
            return true;
        }

        /// <summary>
        /// rpcName is the packet type name up to its last '+', and the method name is "InvokeBack_"
        /// plus the packet type's simple name. For a nested type N+M_args, the processor registered
        /// as N is called through InvokeBack_M_args. With no processor or method, the packet is
        /// ignored.
        /// </summary>
        private bool resolveNotiPacket(cRecordEntity re)
        {
            cRecordNotiPacket n = (cRecordNotiPacket)re;

            cRpcProcessor p;
            if (m_replayNotiMap.TryGetValue(n.rpcName, out p))
            {
                string method_name = "InvokeBack_" + n.pkt.GetType().Name;
                MethodInfo mi = p.miList.FirstOrDefault((x) => x.Name.Equals(method_name));

                if (mi != null)
                {
                    mi.Invoke(p.ps, new object[] { n.pkt });
                }
            }

            return true;
        }

        private bool processRecordEntity(cRecordEntity re)
        {
            // The return value tells fetchReplayEntityPerUpdateImpl to stop. It is true for a
            // Frame record, whose fragments were just queued, or for the End tag, which also turns
            // input off.
            switch (re.kind)
            {
                case ERecordKind.PacketNoti:
                    resolveNotiPacket(re);
                    break;

                case ERecordKind.PacketResponse:
                    resolveResponsePacket(re);
                    break;

                case ERecordKind.InputTouch:
                    cRecordTouchInput rti = (cRecordTouchInput)re;
                    // The recorded UI kind and argument are replayed as if the player had touched
                    // the control.
                    Singleton<BattleUIManager>.Instance.InvokeInputByReplay(rti.ui, rti.arg);
                    break;

                case ERecordKind.FrameSetup:
                    cRecordFrameBase rfb = (cRecordFrameBase)re;
                    m_replayResolvers.Add(rfb);
                    if (re.kind == ERecordKind.FrameEnd)
                    {
                        return true;
                    }
                    break;

                case ERecordKind.Frame:
                    cRecordFrame rf = (cRecordFrame)re;
                    // The fragments include one FrameEnd carrying the seed and one FramePart per
                    // object that reported, all stamped with this frame's tick.
                    m_replayResolvers.AddRange(rf.fragList);
                    return true;

                case ERecordKind.Tag:
                    cRecordTag rt = (cRecordTag)re;
                    if (rt.tag == ERecordTag.End)
                    {
                        m_onInput = false;
                        return true;
                    }
                    break;

                case ERecordKind.Sync:
                    break;

                default:
                    break;
            }
            return false;
        }

        //------------------------------------------------------------------
        // 실행 시간 중 buffer에 녹화, 너무 많은 Alloc을 했기 때문에 하나의 버퍼로 대응하는것이 우선해야 한다.
        public class ReplayReader
        {
            private BinaryReader br;
            private Action<ReplayReader> cbFiller;

            public ReplayReader(byte[] buf, Action<ReplayReader> cb)
            {
                this.cbFiller = cb;

                this.br = new BinaryReader(new MemoryStream(buf));
            }

            public bool IsFileEnd { get; set; }
            public int Length { get; set; }
            public int Position => (int)br.BaseStream.Position;
            public BinaryReader Reader => br;

            public void Seek(int offset, SeekOrigin so)
            {
                br.BaseStream.Seek(offset, so);
            }

            /// <summary>
            /// For example, with Length 51200, Position 51198 and len 3, the filler moves the 2
            /// unread bytes to the front and reads more after them. If fewer than len bytes remain
            /// even after filling, as at the end of the file mid-record, it throws
            /// IndexOutOfRangeException.
            /// </summary>
            public void spaceCheck(int len)
            {
                int spareLen = Length - this.Position;
                if (spareLen < len)
                {
                    this.cbFiller.Invoke(this);

                    spareLen = this.Length - this.Position;
                    if (spareLen < len)
                        throw new System.IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Static state shared by recording and replay. m_recordBuffer serves as the write buffer
        /// in one mode and the read window in the other, so only one mode can use it at a time.
        /// </summary>
        private static class ReplayStream
        {
            private const int cnst_Version = 1;
            private const int cnst_MaxChunks = 5;
            public const int cnst_RecordBufferSize = 51200;
            public const string cnst_tempRecordFile = "bowrecord.tmp";

            private static byte[] m_recordBuffer = new byte[cnst_RecordBufferSize];
            /// <summary>
            /// In recording this counts bytes already flushed to the temporary file; in replay,
            /// bytes read from the replay file. -1 marks a file error and stops further file
            /// access.
            /// </summary>
            private static int m_filePos = 0;
            private static cJsonWriter m_jsonWriter;
            /// <summary>
            /// Once set, every write method returns early, stepReplay yields null, and
            /// FinalizeRecord discards the recording.
            /// </summary>
            private static bool m_recordError = false;

            private static string m_replayPath = string.Empty;
            private static int m_float_len = 4;

            //------------------------------
            // 녹화 변수
            //------------------------------
            private static BinaryWriter m_writer = null;
            public static BinaryWriter Writer => m_writer;

            //------------------------------
            // 재생 변수
            //------------------------------
            private static cRecordEntity m_curReadEntity = null;
            private static ReplayReader m_reader = null;
            private static byte[] bufferTemp = new byte[256];
            /// <summary>
            /// A writable 256-byte stream over bufferTemp, passed to every cRecordEntity.make call.
            /// </summary>
            private static MemoryStream strmTemp = new MemoryStream(bufferTemp, true);

            public static void InitEnv()
            {
                // A float is written to an empty stream, and the resulting stream length is kept
                // as the float size.
                using (BinaryWriter wt = new BinaryWriter(new MemoryStream()))
                {
                    wt.Write(0.0f);
                    m_float_len = (int)wt.BaseStream.Length;
                }
            }

            private static List<clz_Pair<int, int>> readPosInfos(BinaryReader fs)
            {
                List<clz_Pair<int, int>> lpii = new List<clz_Pair<int, int>>();
                for (int i = 0; i < cnst_MaxChunks; ++i)
                    lpii.Add(new clz_Pair<int, int>(0, 0));

                for (int i = 0; i < cnst_MaxChunks; ++i)
                {
                    try
                    {
                        lpii[i].Item1 = fs.ReadInt32();
                        lpii[i].Item2 = fs.ReadInt32();
                    }
                    catch
                    {
                        lpii[i].Item1 = lpii[i].Item2 = 0;
                        break;
                    }
                }
                return lpii;
            }

            private static BinaryWriter openReplayWriter(string destPath, FileMode fm)
            {
                BinaryWriter newWriter = null;
                if (fm == FileMode.Create)
                {
                    newWriter = new BinaryWriter(File.Create(destPath));
                }
                else
                {
                    newWriter = new BinaryWriter(File.Open(destPath, FileMode.OpenOrCreate, FileAccess.ReadWrite));
                    newWriter.Seek(0, SeekOrigin.Begin);
                }

                newWriter.Write(cnst_Version);
                for (int i = 0; i < cnst_MaxChunks; ++i)
                {
                    newWriter.Write(0);
                    newWriter.Write(0);
                }

                return newWriter;
            }

            /// <summary>
            /// 녹화 가능 여부를 판단하여 모두 초기화 한다.
            /// </summary>
            public static void InitRecord()
            {
                // 대상 파일이 존재하지 않는지?
                string tempRecordPath = Path.Combine(UnityEngine.Application.temporaryCachePath, cnst_tempRecordFile);
                // A leftover temporary file from an earlier session is deleted, so the first flush
                // starts a new file; a failed delete is ignored.
                try
                {
                    if (File.Exists(tempRecordPath))
                    {
                        File.Delete(tempRecordPath);
                    }
                }
                catch { }

                m_recordError = false;
                m_filePos = 0;

                // The writer is created once over m_recordBuffer and reused, rewound, on later
                // sessions until FinalizeRecord closes it.
                if (m_writer == null)
                    m_writer = new BinaryWriter(new MemoryStream(m_recordBuffer, true));
                else
                    m_writer.Seek(0, SeekOrigin.Begin);

                m_jsonWriter = new cJsonWriter();
            }

            public static void triggerRecordError(System.Exception e)
            {
                m_recordError = true;
                if(e != null)
                    Debug.WriteLine(e.Message + "\n" + e.StackTrace);
            }

            /// <summary>
            /// Writes bytes 0..Position of the buffer to the temporary file. The first flush
            /// (m_filePos 0) creates it and later flushes append, with m_filePos counting the
            /// total: flushes of 51000 and 30 bytes leave a 51030-byte file. A failure sets
            /// m_filePos to -1 so later flushes are skipped. The writer is rewound in every case,
            /// so unwritten data is discarded.
            /// </summary>
            private static void dumpRecordBuff()
            {
                try
                {
                    // 에러인 상태면 저장하지 않는다.
                    if (m_recordError || m_filePos < 0)
                        return;

                    byte[] buf = m_recordBuffer;
                    int len = (int)m_writer.BaseStream.Position;
                    if (len < 1)    // 빈 버퍼는 저장할 필요없다.
                        return;

                    string recordPath = Path.Combine(UnityEngine.Application.temporaryCachePath, cnst_tempRecordFile);
                    FileMode fm = (m_filePos == 0) ? FileMode.Create : FileMode.Append;
                    using (FileStream fs = File.Open(recordPath, fm))
                    {
                        fs.Write(buf, 0, len);
                    }

                    m_filePos += len;
                    return;
                }
                catch (System.Exception)
                {
                    m_filePos = -1;
                }
                finally
                {
                    m_writer.Seek(0, SeekOrigin.Begin);
                }
            }

            /// <summary>
            /// Flushes when fewer than len bytes remain. A single write larger than the whole
            /// buffer still cannot fit and throws, and the callers catch that.
            /// </summary>
            private static void spaceCheck(int len)
            {
                // 공간이 부족하면 파일로 고정, 모자라면 어쩔수 없다.
                int spaceLen = cnst_RecordBufferSize - (int)m_writer.BaseStream.Position;
                if (spaceLen < len)
                    dumpRecordBuff();
            }

            public static void writeTag(ERecordTag tag, ushort tick = 0)
            {
                if (m_recordError)
                    return;

                // The JSON entry is added before the binary write, so it may list a record the
                // binary stream never received.
                cRecordTag.DbgWrite(m_jsonWriter, tag, tick);
                spaceCheck(cRecordTag.Length);
                m_writer.Write((byte)ERecordKind.Tag);
                // A tag record is kind(1) + tick(2) + tag(1) bytes, matching cRecordTag.Length.
                m_writer.Write(tick);
                m_writer.Write((byte)tag);
            }

            public static void writeFrameSetup(byte[] in_buf, int in_len, ushort a_tick)
            {
                if (m_recordError)
                    return;

                cRecordFrameSetup.DbgWrite(m_jsonWriter, a_tick, in_buf, in_len);
                // The header and the payload are checked separately, so a flush may fall between
                // them; the file stays contiguous, so the record still reads back whole.
                spaceCheck(cRecordFrameSetup.Length);
                m_writer.Write((byte)ERecordKind.FrameSetup);
                m_writer.Write(a_tick);
                // The length is written as short but read back as ushort; a 512-byte frame buffer
                // keeps it well within range.
                m_writer.Write((short)in_len);
                spaceCheck(in_len);
                m_writer.Write(in_buf, 0, in_len);
            }

            public static void writeFrame(ushort tick, byte[] in_buf, int in_len)
            {
                if (m_recordError)
                    return;

                cRecordFrame.DbgWrite(m_jsonWriter, tick, in_len);
                spaceCheck(cRecordFrame.Length);
                m_writer.Write((byte)ERecordKind.Frame);
                m_writer.Write(tick);
                m_writer.Write((ushort)in_len);
                // An empty frame writes only its 5-byte header, and the reader then finds no
                // fragments.
                if (in_len > 0)
                {
                    spaceCheck(in_len);
                    m_writer.Write(in_buf, 0, in_len);
                }
            }

            public static void writeNotiPacket(ushort tick, TBase pkt)
            {
                if (m_recordError)
                    return;

                cRecordNotiPacket.DbgWrite(m_jsonWriter, tick, pkt);
                // spaceCheck is passed in so the header, name and payload are checked as one size
                // before any byte is written.
                cRecordNotiPacket.writePacket(m_writer, tick, pkt, spaceCheck);
            }

            public static void writeResponsePacket(ushort tick, Type t, TBase pkt, bool a_isVoid, System.Exception a_ex)
            {
                if (m_recordError)
                    return;

                cRecordResponsePacket.DbgWrite(m_jsonWriter, tick, t, pkt, a_isVoid, a_ex);
                cRecordResponsePacket.writePacket(m_writer, tick, t, pkt, spaceCheck, a_isVoid, a_ex);
            }

            public static void writeTouch(ushort tick, EUiKind ui_kind, int a_arg = 0)
            {
                if (m_recordError)
                    return;

                cRecordTouchInput.DbgWrite(m_jsonWriter, tick, ui_kind, a_arg);
                spaceCheck(cRecordTouchInput.Length);
                m_writer.Write((byte)ERecordKind.InputTouch);
                m_writer.Write(tick);
                m_writer.Write((byte)ui_kind);
                // A touch record is kind(1) + tick(2) + ui(1) + arg(4) = 8 bytes, matching
                // cRecordTouchInput.Length.
                m_writer.Write(a_arg);
            }

            /// <summary>
            /// 녹화를 완료하면 실제 저장하는 경로로 이동 복사합니다.
            /// </summary>
            public static bool FinalizeRecord(string sf)
            {
                // Flushes what is still buffered, then closes the writer, so the next InitRecord
                // creates a new one.
                dumpRecordBuff();

                if (m_writer != null)
                {
                    m_writer.Close();
                    m_writer = null;
                }

                string tmpPath = Path.Combine(UnityEngine.Application.temporaryCachePath, cnst_tempRecordFile);
                if (m_recordError) 
                {
                    try
                    {
                        if (File.Exists(tmpPath))
                        {
                            File.Delete(tmpPath);
                        }
                    }
                    catch { }
                    return false;
                }

                if (m_jsonWriter != null)
                {
                    // The JSON mirror is exported only for a recording without errors.
                    m_jsonWriter.Export();
                    m_jsonWriter.Dispose();
                    m_jsonWriter = null;
                }

                bool bFlag = false;
                try
                {
                    // The file is copied rather than moved. The temporary file is deleted below
                    // whether or not the copy succeeded.
                    File.Copy(tmpPath, sf);

                    bFlag = true;
                }
                catch
                {
                    bFlag = false;
                }

                try
                {
                    if (File.Exists(tmpPath))
                    {
                        File.Delete(tmpPath);
                    }
                }
                catch { }

                return bFlag;
            }

            //------------------------------
            //    Replay 기능
            //------------------------------

            public static void InitReplay(string a_path)
            {
                m_recordError = false;
                m_filePos = 0;

                m_replayPath = a_path;

                // The reader wraps the same m_recordBuffer used for recording, with loadReplayBuff
                // as its filler.
                if (m_reader == null)
                    m_reader = new ReplayReader(m_recordBuffer, loadReplayBuff);
                else
                    m_reader.Seek(0, SeekOrigin.Begin);
                m_reader.IsFileEnd = false;

                m_curReadEntity = null;

                try
                {
                    // The first load with Position 0 reads up to 51200 bytes from the start of the
                    // file. Errors are swallowed here, and the error flag they set makes
                    // stepReplay return null.
                    loadReplayBuff(m_reader);
                }
                catch { }
            }

            public static void FinalizeReplay()
            {
                m_curReadEntity = null;
            }

            // m_replayPath 파일을 m_recordBuffer 로 슬라이딩 하며 읽어온다.
            //
            private static void loadReplayBuff(ReplayReader rr)
            {
                try
                {
                    // 에러인 상태면 읽지 않는다.
                    if (m_recordError || m_filePos < 0)
                        return;

                    int pos = rr.Position;
                    int length = m_recordBuffer.Length;

                    // 마지막에 읽고 남은 만큼 처음으로 복사 한다
                    if (pos > 0 && pos < m_recordBuffer.Length)
                    {
                        length = rr.Length - pos;
                        byte[] tempBuffer = new byte[length];
                        Array.Copy(m_recordBuffer, pos, tempBuffer, 0, length);
                        Array.Copy(tempBuffer, m_recordBuffer, length);
                        tempBuffer = null;

                        pos = length;
                        length = m_recordBuffer.Length - pos;
                    }
                    else if (pos == m_recordBuffer.Length)
                    {
                        // A fully consumed buffer restarts at offset 0 with no data kept.
                        pos = 0;
                    }


                    // start position 0
                    rr.Seek(0, SeekOrigin.Begin);
                    rr.Length = pos;

                    if (rr.IsFileEnd)
                        return;

                    // read from file to buffer
                    byte[] databuf = m_recordBuffer;
                    string fname = m_replayPath;


                    using (FileStream fs = File.Open(fname, FileMode.Open))
                    {
                        try
                        {
                            if (m_filePos > 0)
                                fs.Seek(m_filePos, SeekOrigin.Begin);

                            // FileStream.Read can return fewer bytes than asked; the rest of the
                            // space stays empty until the next refill. Read errors in this inner
                            // block are swallowed, leaving Length at the compacted size.
                            int loadsize = fs.Read(databuf, pos, length);
                            if (loadsize > 0)
                            {
                                m_filePos += loadsize;
                                rr.Length += loadsize;
                                rr.IsFileEnd = m_filePos == fs.Length;
                            }
                        }
                        catch {}
                    }
                }
                catch (System.Exception e)
                {
                    m_filePos = -1;
                    triggerRecordError(e);
                    // Errors outside the read set m_filePos to -1, flag the stream and rethrow, so
                    // the spaceCheck that asked for data fails and stepReplay returns null.
                    throw;
                }
            }

            /// <summary>
            /// Decodes the record at the reader's position into m_curReadEntity. Any decoding
            /// failure, including running out of data at the end of the file, flags the error and
            /// leaves null, after which every later step returns null as well.
            /// </summary>
            public static void stepReplay()
            {
                m_curReadEntity = null;

                if (m_recordError)
                    return;

                try
                {
                    m_curReadEntity = cRecordEntity.make(m_reader, strmTemp);
                }
                catch (System.Exception e)
                {
                    triggerRecordError(e);
                    m_curReadEntity = null;
                }
            }

            /// <summary>
            /// Peeks without consuming: the current record is decoded lazily and kept until
            /// stepReplay moves on.
            /// </summary>
            public static cRecordEntity getCurEntity()
            {
                if (m_curReadEntity == null)
                    stepReplay();
                return m_curReadEntity;
            }

            /// <summary>
            /// Returns the current record and advances past it, except for an End tag, which stays
            /// current and makes the call return false; null also returns false.
            /// </summary>
            public static bool takeEntity(out cRecordEntity re)
            {
                re = getCurEntity();
                if (re != null && re.isEndTag())
                    return false;
                stepReplay();
                return (re != null);
            }
        }

        //------------------------------------------------------------------
        public class cRecordEntity
        {
            [JsonIgnore]
            public const int cnst_Length = 3;

            [JsonConverter(typeof(StringEnumConverter))]
            public ERecordKind kind;
            public ushort tick;

            /// <summary>
            /// The protected parameterless constructor is used by the DbgWrite helpers, which fill
            /// the fields directly for the JSON mirror.
            /// </summary>
            protected cRecordEntity() { }
            protected cRecordEntity(ERecordKind rk, ushort a_tick)
            {
                kind = rk;
                tick = a_tick;
            }

            public virtual bool isEndTag() { return false; }

            public static cRecordEntity make(ReplayReader r, MemoryStream a_ms_cache)
            {
                r.spaceCheck(cnst_Length);

                ERecordKind rk = (ERecordKind)r.Reader.ReadByte();
                ushort tick = r.Reader.ReadUInt16();

                cRecordEntity re = null;
                switch (rk)
                {
                    case ERecordKind.Tag:
                        re = new cRecordTag(r, tick);
                        break;
                    case ERecordKind.Frame:
                        re = new cRecordFrame(r, tick, a_ms_cache);
                        break;
                    case ERecordKind.InputTouch:
                        re = new cRecordTouchInput(r, tick);
                        break;
                    case ERecordKind.FrameSetup:
                        re = new cRecordFrameSetup(r, tick);
                        break;
                    case ERecordKind.PacketNoti:
                        re = new cRecordNotiPacket(r, tick);
                        break;
                    case ERecordKind.PacketResponse:
                        re = new cRecordResponsePacket(r, tick);
                        break;
                    //
                    case ERecordKind.Nothing:
                        throw new IndexOutOfRangeException();
                }
                return re;
            }

            /// <summary>
            /// Calls to this are compiled only when UNITY_EDITOR is defined; the body is empty.
            /// </summary>
            [Conditional("UNITY_EDITOR")]
            protected static void InvokeError(System.Exception e)
            {
            }

        }   // END: class cRecordEntity

        //------------------------------------------------------------------
        public abstract class cRecordFrameBase : cRecordEntity
        {
            [JsonConverter(typeof(StringEnumConverter))]
            public EReplayableObject objKind;

            public cRecordFrameBase(ERecordKind rk, ushort a_tick) : base(rk, a_tick) { }
            public cRecordFrameBase() { }

            /// <summary>
            /// buf[a_off] is the fragment's kind byte and a_len its length including that byte. End
            /// becomes a FrameEnd, BattleField and Camera become FramePart, and any other kind
            /// gives null.
            /// </summary>
            public static cRecordFrameBase parse(ushort a_tick, byte[] buf, int a_off, int a_len)
            {
                cRecordFrameBase rfb = null;
                EReplayableObject ro = (EReplayableObject)buf[a_off];
                if (ro == EReplayableObject.End)
                    rfb = new cRecordFrameEnd(a_tick, buf, a_off, a_len);
                else if (ro == EReplayableObject.BattleField || ro == EReplayableObject.Camera)
                    rfb = new cRecordFramePart(a_tick, buf, a_off, a_len);
                else
                    rfb = null;

                return rfb;
            }

            /// <summary>
            /// The base copies nothing and returns 0; FramePart and FrameSetup copy their payload.
            /// </summary>
            public virtual int ArrayCopy(byte[] dest)
            {
                return 0;
            }

        }   // END: class cRecordFrameBase

        //------------------------------------------------------------------

        public class cRecordFrameEnd : cRecordFrameBase
        {
            public int seed;

            public cRecordFrameEnd(ushort a_tick, byte[] a_buf, int a_off, int a_len) : base()
            {
                kind = ERecordKind.FrameEnd;
                tick = a_tick;
                objKind = EReplayableObject.End;
                // The seed is the four bytes right after the kind byte, where updateRecodingImpl
                // wrote the int after EReplayableObject.End.
                seed = BitConverter.ToInt32(a_buf, a_off + 1);
            }
        }   // END: class cRecordFrameEnd

        //------------------------------------------------------------------

        public class cRecordFramePart : cRecordFrameBase
        {
            public int dataLen;
            public byte[] dataBuf;

            public cRecordFramePart(ushort a_tick, byte[] a_buf, int a_off, int a_len) : base()
            {
                // Uses kind FramePart, so these fragments are matched by objKind and never by the
                // FrameEnd search.
                kind = ERecordKind.FramePart;
                tick = a_tick;
                dataLen = a_len;
                dataBuf = new byte[a_len];
                // The copy starts at the kind byte and leaves out the length prefix, so the replay
                // callback sees the same bytes its recording callback wrote after that prefix.
                Array.Copy(a_buf, a_off, dataBuf, 0, a_len);
                objKind = (EReplayableObject)dataBuf[0];
            }

            public override int ArrayCopy(byte[] dest)
            {
                if (dataLen > 0)
                {
                    Array.Copy(dataBuf, 0, dest, 0, dataLen);
                }
                return dataLen;
            }

        }   // END: class cRecordFramePart

        //------------------------------------------------------------------
        public class cRecordFrame : cRecordEntity
        {
            [JsonIgnore]
            public const int Length = 5;     // byte + ushort + ushort
            public int dataLen;

            [JsonIgnore]
            public List<cRecordFrameBase> fragList = new List<cRecordFrameBase>();

            /// <summary>
            /// Reads a 2-byte length and then the payload, split into fragments of the form [length
            /// byte][length bytes]. For example, a 6-byte payload of length 5, kind End and a
            /// 4-byte seed yields one FrameEnd, and j moves 1 + 5 = 6 to the end. Every fragment
            /// gets this frame's tick.
            /// </summary>
            public cRecordFrame(ReplayReader r, ushort a_tick, MemoryStream strm)
                : base(ERecordKind.Frame, a_tick)
            {
                r.spaceCheck(2);    // dataLen
                dataLen = r.Reader.ReadUInt16();

                if (dataLen > 0)
                {
                    r.spaceCheck(dataLen);
                    byte[] buf = r.Reader.ReadBytes(dataLen);
                    int j = 0;
                    while (j < dataLen)
                    {
                        int rfbl = buf[j++];
                        cRecordFrameBase rw = cRecordFrameBase.parse(tick, buf, j, rfbl);
                        fragList.Add(rw);
                        j += rfbl;
                    }
                }
            }

            public cRecordFrame() : base() { }

            /// <summary>
            /// Writes only to the JSON mirror; exceptions are swallowed so debug output cannot stop
            /// the binary recording.
            /// </summary>
            public static void DbgWrite(cJsonWriter sb, ushort a_tick, int in_len)
            {
                try
                {
                    cRecordFrame rf = new cRecordFrame();
                    rf.kind = ERecordKind.Frame;
                    rf.tick = a_tick;
                    rf.dataLen = in_len;
                    sb.Add(rf);
                }
                catch (System.Exception) { }
            }

        }   // END: class cRecordFrame

        //------------------------------------------------------------------
        public class cRecordFrameSetup : cRecordFrameBase
        {
            [JsonIgnore]
            public const int Length = 5;     // byte + ushort + ushort
            public int dataLen;
            [JsonIgnore]
            public byte[] dataBuf;

            /// <summary>
            /// A zero-length setup gets a null buffer and kind Nothing, so no object ever matches
            /// it.
            /// </summary>
            public cRecordFrameSetup(ReplayReader r, ushort a_tick)
                : base(ERecordKind.FrameSetup, a_tick)
            {
                r.spaceCheck(2);    // dataLen
                dataLen = r.Reader.ReadUInt16();

                if (dataLen > 0)
                {
                    r.spaceCheck(dataLen);
                    dataBuf = r.Reader.ReadBytes(dataLen);
                    // The object kind is the payload's first byte, which is why recording
                    // callbacks write their kind first.
                    this.objKind = (EReplayableObject)dataBuf[0];
                }
                else
                {
                    dataBuf = null;
                    this.objKind = EReplayableObject.Nothing;
                }
            }

            public cRecordFrameSetup() : base() { }

            public override int ArrayCopy(byte[] dest)
            {
                if (dataLen > 0)
                {
                    Array.Copy(dataBuf, 0, dest, 0, dataLen);
                }
                return dataLen;
            }

            /// <summary>
            /// The JSON entry copies the payload, so it reflects the buffer contents at write time.
            /// </summary>
            public static void DbgWrite(cJsonWriter sb, ushort a_tick, byte[] in_buf, int in_len)
            {
                try
                {
                    cRecordFrameSetup rf = new cRecordFrameSetup();
                    rf.kind = ERecordKind.FrameSetup;
                    rf.tick = a_tick;
                    rf.dataLen = in_len;
                    rf.dataBuf = new byte[in_len];
                    if (in_len > 0)
                    {
                        rf.objKind = (EReplayableObject)in_buf[0];
                    }
                    else
                    {
                        rf.objKind = EReplayableObject.Nothing;
                    }
                    Array.Copy(in_buf, 0, rf.dataBuf, 0, in_len);
                    sb.Add(rf);
                }
                catch (System.Exception) { }
            }

        }   // END: class cRecordFrameSetup

        //------------------------------------------------------------------
        public class cRecordTouchInput : cRecordEntity
        {
            [JsonIgnore]
            public const int Length = 8;     // kind(1) + tick(2) + ui(1) + arg(4)
            [JsonConverter(typeof(StringEnumConverter))]
            public EUiKind ui;
            public int arg;

            public cRecordTouchInput(ReplayReader r, ushort a_tick)
                : base(ERecordKind.InputTouch, a_tick)
            {
                // After the 3-byte header come the 1-byte UI kind and the 4-byte argument.
                r.spaceCheck(5);    // ui(1) + arg(4)
                ui = (EUiKind)r.Reader.ReadByte();
                arg = r.Reader.ReadInt32();
            }

            public cRecordTouchInput() : base() { }

            public static void DbgWrite(cJsonWriter sb, ushort a_tick, EUiKind a_ui, int a_arg)
            {
                try
                {
                    cRecordTouchInput rt = new cRecordTouchInput();
                    rt.kind = ERecordKind.InputTouch;
                    rt.tick = a_tick;
                    rt.ui = a_ui;
                    rt.arg = a_arg;
                    sb.Add(rt);
                }
                catch (System.Exception) { }
            }

        }   // END: class cRecordTouchInput

        //------------------------------------------------------------------
        public class cRecordPacket : cRecordEntity
        {
            [JsonIgnore]
            public const int cnst_BaseLength = 6;        // kind(1) + tick(2) + nameLen(1) + pktLen(2)

            public byte nameLen;
            public ushort Len;
            public string rpcName;      // PvPMatchNotiRpc.PvPMatchCompleteNoti
            public string typeName;     // PvPMatchNotiRpc.PvPMatchCompleteNoti_args
            [JsonIgnore]
            public TBase pkt;

            protected cRecordPacket() { }
            protected cRecordPacket(ReplayReader r, ushort a_tick, ERecordKind a_kind)
                : base(a_kind, a_tick)
            {
                r.spaceCheck(cnst_BaseLength - 3);
                nameLen = r.Reader.ReadByte();
                Len = r.Reader.ReadUInt16();

                // The name and the payload are checked together, so the window holds both before
                // either is read.
                r.spaceCheck(nameLen + Len);

                // packet-name
                byte[] bufName = r.Reader.ReadBytes(nameLen);
                typeName = Encoding.UTF8.GetString(bufName);

                ThriftSerialization.Streamer strm = null;
                bool b_void = false;

                // packet
                if (Len > 0)
                {
                    byte[] buf = r.Reader.ReadBytes(Len);
                    strm = new ThriftSerialization.Streamer(new MemoryStream(buf));
                }
                else
                {
                    // An empty payload is built as a void packet of the named type.
                    b_void = true;
                }

                try
                { 
                    pkt = ThriftSerialization.Streamer.makePacket(strm, typeName, b_void);
                }
                catch (System.Exception e)
                {
                    throw e;
                }


                rpcName = typeName;

                // For a nested type the RPC name is its full name up to the last '+'; without '+'
                // the whole name is kept.
                int idx = typeName.LastIndexOf('+');
                if (idx > 0)
                    rpcName = typeName.Substring(0, idx);
            }

        }   // END: class cRecordPacket

        //------------------------------------------------------------------
        public class cRecordNotiPacket : cRecordPacket
        {
            [JsonIgnore]
            public const int Length = 6;        // kind(1) + tick(2) + nameLen(1) + pktLen(2)

            public cRecordNotiPacket(ReplayReader r, ushort a_tick) : base(r, a_tick, ERecordKind.PacketNoti) { }
            public cRecordNotiPacket() : base() { }

            /// <summary>
            /// The packet is serialized first so its length is known before the header is written
            /// and the whole record can be space-checked at once. Noti records carry no void or
            /// exception bytes.
            /// </summary>
            static public void writePacket(BinaryWriter m_writer, ushort tick, TBase pkt, Action<int> spaceCheck)
            {
                Type t = pkt.GetType();
                ThriftSerialization.Streamer strm = new ThriftSerialization.Streamer();
                ThriftSerialization.Streamer.tryCacheType(t);
                pkt.Write(strm);
                ArraySegment<byte> buf = strm.GetWriteBuffer();
                strm.Release();

                byte[] nameBytes = Encoding.UTF8.GetBytes(t.FullName);
                spaceCheck(cRecordPacket.cnst_BaseLength + nameBytes.Length + buf.Count);

                m_writer.Write((byte)ERecordKind.PacketNoti);
                m_writer.Write(tick);
                m_writer.Write((byte)nameBytes.Length);
                m_writer.Write((ushort)buf.Count);
                m_writer.Write(nameBytes);
                m_writer.Write(buf.Array, 0, buf.Count);
            }

            /// <summary>
            /// JSON mirror only; nameLen here is the character count of the type name, while the
            /// binary record stores the UTF-8 byte count.
            /// </summary>
            public static void DbgWrite(cJsonWriter sb, ushort a_tick, TBase pkt)
            {
                try
                {
                    cRecordNotiPacket rp = new cRecordNotiPacket();
                    rp.kind = ERecordKind.PacketNoti;
                    rp.tick = a_tick;

                    Type t = pkt.GetType();
                    rp.nameLen = (byte)t.FullName.Length;

                    rp.typeName = t.FullName;
                    rp.rpcName = rp.typeName;

                    int idx = rp.typeName.LastIndexOf('+');
                    if (idx > 0)
                        rp.rpcName = rp.typeName.Substring(0, idx);

                    rp.pkt = pkt;
                    sb.Add(rp);
                }
                catch (System.Exception) { }
            }
        }

        //------------------------------------------------------------------
        public class cRecordResponsePacket : cRecordPacket
        {
            [JsonIgnore]
            public const int Length = 9;    // kind(1) + tick(2) + nameLen(1) + pktLen(2) + isVoid(1) + hasEx(1) + isHwal2Ex(1)

            public bool isVoid;
            public bool hasException;
            public bool isHwal2Exception;
            [JsonIgnore]
            public Exception resultException;

            public cRecordResponsePacket(ReplayReader r, ushort a_tick)
                : base(r, a_tick, ERecordKind.PacketResponse)
            {
                r.spaceCheck(3);
                isVoid = (0 != r.Reader.ReadByte());
                hasException = (0 != r.Reader.ReadByte());
                isHwal2Exception = (0 != r.Reader.ReadByte());

                resultException = null;
                // Any exception other than Hwal2Exception comes back as a generic
                // TApplicationException, so its original type and message are not kept.
                if (hasException && !isHwal2Exception)
                {
                    resultException = new TApplicationException(TApplicationException.ExceptionType.MissingResult, "unknown");
                }

                if (isHwal2Exception)
                {
                    // A Hwal2Exception is rebuilt from its 4-byte error code alone, with an empty
                    // Why.
                    r.spaceCheck(4);
                    int errorCode = r.Reader.ReadInt32();
                    resultException = new Hwal2Exception() {
                        ErrorCode = (ContentsErrorCode)errorCode,
                        Why = string.Empty
                    };
                }
            }

            public cRecordResponsePacket() : base() { }

            /// <summary>
            /// pkt must implement IPacketResponseGetter. When the recorded call failed, this
            /// returns the success type's default instead of the stored value.
            /// </summary>
            public object GetSuccess()
            {
                IPacketResponseGetter i = (IPacketResponseGetter)pkt;
                if (hasException)
                    return i.GetSuccessTypeDefault();
                else
                    return i.GetSuccess();
            }

            /// <summary>
            /// A payload is written only for a non-void result without an exception. After the name
            /// and payload come the isVoid, hasEx and isHwal2Ex bytes and, for a Hwal2Exception,
            /// its int error code. A void call with a Hwal2Exception, for example, needs 9 + name +
            /// 0 + 4 bytes.
            /// </summary>
            static public void writePacket(BinaryWriter m_writer, ushort tick, Type t, TBase pkt, Action<int> spaceCheck, bool a_isVoid, System.Exception a_ex)
            {
                byte[] nameBytes = Encoding.UTF8.GetBytes(t.FullName);

                int sBytesLen = 0; // Streamer Bytes Length
                byte byIsVoid = 0;
                byte byHasEx = 0;
                byte byIsHwal2Ex = 0;
                int exInfoLen = 0;  // exception size

                // is-void-result
                ZENVIRIX.clz_Wrapper<ArraySegment<byte>> bufHold = null;
                if (a_isVoid == false)
                {
                    if (a_ex == null)
                    {
                        ThriftSerialization.Streamer strm = new ThriftSerialization.Streamer();
                        ThriftSerialization.Streamer.tryCacheType(t);
                        pkt.Write(strm);
                        bufHold = new ZENVIRIX.clz_Wrapper<ArraySegment<byte>>(strm.GetWriteBuffer());

                        strm.Release();
                        sBytesLen = bufHold.item.Count;
                    }
                }
                else if (a_isVoid == true)
                {
                    byIsVoid = 1;
                }

                // has-ex, isHwal2-ex
                if (a_ex != null)
                {
                    byHasEx = 1;
                    if (a_ex is Hwal2Exception)
                    {
                        byIsHwal2Ex = 1;
                        exInfoLen = 4;  // (int)errorcode
                    }
                }


                int spaceLen = Length + nameBytes.Length + sBytesLen + exInfoLen;
                spaceCheck(spaceLen);
                m_writer.Write((byte)ERecordKind.PacketResponse);
                m_writer.Write(tick);
                m_writer.Write((byte)nameBytes.Length);
                m_writer.Write((ushort)sBytesLen);
                m_writer.Write(nameBytes);
                if (sBytesLen > 0)
                {
                    m_writer.Write(bufHold.item.Array, 0, sBytesLen);
                }

                m_writer.Write(byIsVoid);
                m_writer.Write(byHasEx);
                m_writer.Write(byIsHwal2Ex);

                if (exInfoLen > 0)
                {
                    m_writer.Write((int)(((Hwal2Exception)a_ex).ErrorCode));
                }
            }

            /// <summary>
            /// Mirrors writePacket's flags for the JSON entry; the packet is kept only for a
            /// successful non-void result.
            /// </summary>
            public static void DbgWrite(cJsonWriter sb, ushort a_tick, Type t, TBase pkt, bool a_isVoid, System.Exception a_ex)
            {
                try
                {
                    cRecordResponsePacket rp = new cRecordResponsePacket();
                    rp.kind = ERecordKind.PacketResponse;
                    rp.tick = a_tick;

                    byte[] nameBytes = Encoding.UTF8.GetBytes(t.FullName);

                    int sBytesLen = 0; // Streamer Bytes Length
                    byte byIsVoid = 0;
                    byte byHasEx = 0;
                    byte byIsHwal2Ex = 0;
                    int exInfoLen = 0;  // exception size

                    rp.pkt = null;
                    if (a_isVoid == false)
                    {
                        if (a_ex == null)
                        {
                            rp.pkt = pkt;
                        }
                    }
                    else if (a_isVoid == true)
                    {
                        byIsVoid = 1;
                    }

                    rp.resultException = null;
                    if (a_ex != null)
                    {
                        byHasEx = 1;
                        if (a_ex is Hwal2Exception)
                        {
                            byIsHwal2Ex = 1;
                            exInfoLen = 4;  // (int)errorcode
                            // Only a Hwal2Exception is kept as resultException in the JSON entry;
                            // other exceptions appear only through hasException.
                            rp.resultException = a_ex;
                        }
                    }

                    int spaceLen = Length + nameBytes.Length + sBytesLen + exInfoLen;
                    rp.nameLen = (byte)nameBytes.Length;
                    rp.Len = 0;
                    rp.typeName = t.FullName;

                    rp.rpcName = rp.typeName;
                    int idx = rp.typeName.LastIndexOf('+');
                    if (idx > 0)
                        rp.rpcName = rp.typeName.Substring(0, idx);

                    rp.isVoid = (byIsVoid == 0) ? false : true;
                    rp.hasException = (byHasEx == 0) ? false : true;
                    rp.isHwal2Exception = (byIsHwal2Ex == 0) ? false : true;

                    sb.Add(rp);
                }
                catch (System.Exception) { }
            }

        }   // END: class cRecordResponsePacket

        //------------------------------------------------------------------
        public enum ERecordTag : byte
        {
            Ready = 1,
            FirstUpdateEnd,
            End,
        }

        public class cRecordTag : cRecordEntity
        {
            public const int Length = 4;      // kind(1) + tick(2) + tag(1)

            public ERecordTag tag;

            public cRecordTag(ReplayReader r, ushort a_tick)
                : base(ERecordKind.Tag, a_tick)
            {
                r.spaceCheck(1);
                this.tag = (ERecordTag)r.Reader.ReadByte();
            }

            public cRecordTag() : base() { }

            /// <summary>
            /// takeEntity and fetchReplayEntityPerUpdateImpl use this to stop at the End tag
            /// without consuming it.
            /// </summary>
            public override bool isEndTag()
            {
                return this.tag == ERecordTag.End;
            }

            public static void DbgWrite(cJsonWriter sb, ERecordTag a_tag, ushort a_tick)
            {
                try
                {
                    cRecordTag r = new cRecordTag();
                    r.kind = ERecordKind.Tag;
                    r.tick = a_tick;
                    r.tag = a_tag;
                    sb.Add(r);

                }
                catch (System.Exception) { }
            }

        }   // END: class cRecordTag

        //------------------------------------------------------------------
        public class cJsonWriter : IDisposable
        {
            int seq_;

            private string seq
            {
                get {
                    // Reading this property advances the counter, so Add reads it once per record
                    // to get the next key.
                    return (++seq_).ToString();
                }
            }
            private JObject jroot = new JObject();

            public cJsonWriter()
            {
                seq_ = 0;
            }

            public void Dispose()
            {
                jroot = null;
            }

            public void Add(cRecordEntity re)
            {
                JObject ji = JObject.FromObject(re);
                jroot.Add(seq, ji);
            }

            public void Export()
            {
                string recordJsonPath = Path.Combine(UnityEngine.Application.temporaryCachePath, "bowrecord.json");
                using (StreamWriter jsw = File.CreateText(recordJsonPath))
                {
                    jsw.Write(jroot.ToString(Formatting.Indented));
                }
            }
        }
    }
}
