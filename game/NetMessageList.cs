/*
 * Turns each row of the loaded network-message table into one string in the chosen language, kept
 * in a dictionary keyed by the row's index cast to eNET_MESSAGE_TYPE. It uses one static instance:
 * CreateLoadInstance builds it only when none exists, ReleaseInstance drops it, and ReLoadInstance
 * does both so a language change takes effect. Get reads straight from that instance, so
 * CreateLoadInstance must run first.
 */
using System.Collections.Generic;

// 네트워크 상에 통신할 문자열 데이터 리스트

public class NetMessageList
{
    private Dictionary<eNET_MESSAGE_TYPE, string> _mapMessageList = new Dictionary<eNET_MESSAGE_TYPE, string>();

    public NetMessageList()
    {
    }

    public static void   CreateLoadInstance( eLanguage Lang)
    {
        // A second call while an instance exists does nothing, even with a different language; use
        // ReLoadInstance to switch.
        if ( s_Instance == null)
        {
            s_Instance = new NetMessageList();
            s_Instance.LoadMessageList( Lang);
        }
    }

    public static void   ReLoadInstance(eLanguage Lang)
    {
        ReleaseInstance();
        CreateLoadInstance( Lang);
    }

    public static void   ReleaseInstance()
    {
        if ( s_Instance != null)
        {
            s_Instance._mapMessageList.Clear();
            s_Instance._mapMessageList = null;

            s_Instance = null;
        }
    }

    public static string Get(eNET_MESSAGE_TYPE eTy)
    {
        // Throws if no instance has been created, or if the type has no row in the table.
        return s_Instance._mapMessageList[eTy];
    }

    private void LoadMessageList(eLanguage eLang)
    {
        // If the XML tables are not loaded yet, the instance stays with an empty map and every
        // later Get for a type throws.
        if (XMLLoadManager.s_Instance == null)
            return;

        if (XMLLoadManager.s_Instance._NetMsgString == null)
            return;

        XMLNetworkMsgStringDataSetEntity[] Data = XMLLoadManager.s_Instance._NetMsgString.GetArray();

        foreach (XMLNetworkMsgStringDataSetEntity Datum in Data)
        {
            eNET_MESSAGE_TYPE eTy = (eNET_MESSAGE_TYPE)Datum.i_Index;
            // Add throws if two rows share the same i_Index.
            _mapMessageList.Add(eTy, GetTextByLanguage( Datum, eLang));
        }
    }

    private string GetTextByLanguage(XMLNetworkMsgStringDataSetEntity Data, eLanguage eLang)
    {
        switch ( eLang)
        {
            case eLanguage.Eng:
                return Data.Str_TextE;
            case eLanguage.Kor:
                return Data.Str_TextK;
            case eLanguage.China:
                return Data.Str_TextC;
        }

        // Any language without its own case, and any unknown value, falls back to the English
        // text.
        return Data.Str_TextE;
    }


    // Is Static Members ==============================
    private static NetMessageList s_Instance = null;
}
