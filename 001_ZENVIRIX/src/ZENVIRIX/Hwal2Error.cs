using UnityEngine;
using System.Collections.Generic;

namespace ZENVIRIX
{
    /*
     * @brief Login Server와 Client 사이에 Error Code
     */
    public class Hwal2Error
    {
        /*
        * @brief  언어코드별 에러메시지가 담긴 Dictionary
        */
        static Dictionary<LocalizeType, Dictionary<Hwal2ErrorCode, string>> errmsgMap = null;

        /*
         * @brief 기본 에러 메시지 출력 언어 설정
         */
        static LocalizeType m_defaultLanguageCode = LocalizeType.ko;
        public static LocalizeType DefaultLanguageCode { get { return m_defaultLanguageCode; } }

        /*
         * @brief DB에서 리턴된 Error Code를 string으로 변경 
         */
        public static string GetDBErrorString(Hwal2ErrorCode error_code)
        {
            // For a defined value, enum ToString also yields the name, so the text reads "DB Error
            // : Name(Name)". Only an undefined value prints as its number.
            if( System.Enum.IsDefined( typeof(Hwal2ErrorCode), error_code))
                return "DB Error : " + System.Enum.GetName( typeof(Hwal2ErrorCode), error_code) + "(" + error_code.ToString() +")";
            else
                return "DB Error : " + error_code.ToString();
        }

        /**
         * @brief ErrorCode를 문자열로 변환
         */
        public static string GetErrorCodeString(Hwal2ErrorCode error_code)
        {
            if( System.Enum.IsDefined( typeof(Hwal2ErrorCode), error_code))
                return System.Enum.GetName( typeof(Hwal2ErrorCode), error_code);
            else
                return error_code.ToString();
        }

        /*
         * @brief Client가 알고있는 에러 코드인가
         */
        public static bool HasErrorCode(Hwal2ErrorCode error_code, LocalizeType languageCode)
        {
            // Returns false until SetClientErrorString has run, and for a language or code that
            // has no entry.
            return errmsgMap != null && errmsgMap.ContainsKey(languageCode) && errmsgMap[languageCode].ContainsKey(error_code);
        }
               

        /*
         * @brief ErrorCode에 해당하는 에러 의미를 문자열로 만들어 리턴.
         */
        public static string GetClientErrorString(Hwal2ErrorCode error_code)
        {
            return GetClientErrorString(error_code, m_defaultLanguageCode, true);
        }

        /*
         * @brief ErrorCode에 해당하는 에러 의미를 문자열로 만들어 리턴.
         */
        public static string GetClientErrorString(Hwal2ErrorCode error_code, bool withErrCode)
        {
            return GetClientErrorString(error_code, m_defaultLanguageCode, withErrCode);
        }

        /*
         * @brief ErrorCode에 해당하는 에러 의미를 문자열로 만들어 리턴. 선택한 언어 출력
         */
        public static string GetClientErrorString(Hwal2ErrorCode error_code, LocalizeType languageCode)
        {
            return GetClientErrorString(error_code, languageCode, true);
        }

        /*
         * @brief ErrorCode에 해당하는 에러 의미를 문자열로 만들어 리턴. 선택한 언어 출력
         */
        public static string GetClientErrorString(Hwal2ErrorCode error_code, LocalizeType languageCode, bool withErrCode)
        {
            Dictionary<Hwal2ErrorCode, string> dic;
            string code;

            // The language table and its message must both exist. Otherwise the fallback below
            // drops withErrCode and returns the bare enum name, or the number if the value is
            // undefined.
            if (errmsgMap != null && errmsgMap.TryGetValue(languageCode, out dic) && dic.TryGetValue(error_code, out code))
            {
                if (withErrCode == true)
                {
                    // Appends the numeric code, e.g. message "Login failed" for value 12 gives
                    // "Login failed(#12)".
                    return string.Format("{0}(#{1})", code, (int)(error_code));
                }
                else
                {
                    return string.Format("{0}", code);
                }
            }
            else if (System.Enum.IsDefined(typeof(Hwal2ErrorCode), error_code))
            {
                return System.Enum.GetName(typeof(Hwal2ErrorCode), error_code);
            }

            return error_code.ToString();
        }

        /*
       * @brief Client Error String Mapper를 등록
       */
        public static void SetClientErrorString(Dictionary<LocalizeType, Dictionary<string, string>> smap, LocalizeType defaultLanguageCode)
        {
            // Builds into a fresh map and swaps it in only at the end. If parsing or adding
            // throws, the previous map and default language stay as they were.
            Dictionary<LocalizeType, Dictionary<Hwal2ErrorCode, string>> langMap = new Dictionary<LocalizeType, Dictionary<Hwal2ErrorCode, string>>();

            foreach (var langMapItem in smap)
            {
                Dictionary<Hwal2ErrorCode, string> dic = new Dictionary<Hwal2ErrorCode, string>();

                foreach (var item in langMapItem.Value)
                {
                    // Enum.Parse is case-sensitive and throws ArgumentException for a key that is
                    // not an enum name or number.
                    Hwal2ErrorCode code = (Hwal2ErrorCode)System.Enum.Parse(typeof(Hwal2ErrorCode), item.Key);
                    // Add throws on a duplicate code within one language. This can happen when a
                    // name and its numeric string both appear as keys.
                    dic.Add(code, item.Value);
                }

                langMap.Add(langMapItem.Key, dic);
            }

            errmsgMap = langMap;
            m_defaultLanguageCode = defaultLanguageCode;
        }
    }
}
