using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PvP 미션
/// </summary>
/// 
public struct PvpMission
    {
        private string missionText;

        public PvpMission(string _missionText)
        {
            this.missionText = _missionText; 
        }

        /// <summary>
        /// Picks the mission table for the current locale; locales without a case fall back to the
        /// English table. An id not found yields the id as text, for example 45 gives "45". A new
        /// locale needs both a table and a case here.
        /// </summary>
        public static PvpMission GetPvpMissionMessage(int id)
        {
            switch (LocalSwitch.CurLocal)
            {
                case LocalLanguage.KO:
                    {
                        var item = l_PvpMissionKo.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }
                case LocalLanguage.JA:
                    {
                        var item = l_PvpMissionJa.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }
                case LocalLanguage.TH:
                    {
                        var item = l_PvpMissionTh.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }

                case LocalLanguage.ZH_CN:
                    {
                        var item = l_PvpMissionCN.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }

                case LocalLanguage.ZH_TW:
                    {
                        var item = l_PvpMissionTW.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }

                default:
                    {
                        var item = l_PvpMissionEn.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new PvpMission(item.MissionText);
                        }
                        else
                        {
                            return new PvpMission(id.ToString());
                        }
                    }
            }
        }

        /// <summary>
        /// Null only for a default-constructed struct; GetPvpMissionMessage always passes a string.
        /// </summary>
        public string MissionText
        {
            get { return missionText; }
        }
    }
