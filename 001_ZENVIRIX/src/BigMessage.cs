using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 큰 메시지 
/// </summary>
/// 
public struct BigMessage
    {
        private string textValue;

        public BigMessage(string _textValue)    
        {
            this.textValue = _textValue;
        }

        /// <summary>
        /// Looks up text in the table for the current locale; any locale not listed uses the
        /// English table. A missing id returns the id itself as text, so the UI shows a number
        /// rather than nothing. Example: id 120 absent from the Japanese table gives "120". Adding
        /// a locale needs its own case and table here.
        /// </summary>
        public static BigMessage GetBigMessage(int id)
        {
            switch (LocalSwitch.CurLocal)
            {
                case LocalLanguage.KO:
                    {
                        var item = l_BigMessageKo.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }
                case LocalLanguage.JA:
                    {
                        var item = l_BigMessageJa.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }
                case LocalLanguage.TH:
                    {
                        var item = l_BigMessageTh.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }

                case LocalLanguage.ZH_CN:
                    {
                        var item = l_BigMessageCN.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }

                case LocalLanguage.ZH_TW:
                    {
                        var item = l_BigMessageTW.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }

                default:
                    {
                        var item = l_BigMessageEn.List.Find(x => x.Id == id);
                        if (item != null)
                        {
                            return new BigMessage(item.TextValue);
                        }
                        else
                        {
                            return new BigMessage(id.ToString());
                        }
                    }
            }
        }

        /// <summary>
        /// Null only for a default-constructed struct; GetBigMessage always passes a string.
        /// </summary>
        public string TextValue
        {
            get { return textValue; }
        }
    }
