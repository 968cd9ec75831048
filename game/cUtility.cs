/*
 * Holds shared enums and stateless helpers used across the game. The enums cover display language,
 * server message kinds and stage difficulty. The static helpers pick localized text from the saved
 * language option, turn one- and two-finger touches into pan and zoom deltas, and walk Transform
 * hierarchies depth-first to find or change renderers, animations, particles and layers. They also
 * convert objects to and from UTF-8 XML strings, build and write save-file paths, raycast for
 * picking, check ID strings, and format numbers and times. None of the helpers keep state between
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using System.Text;


/// <summary>
/// Error is -1, so the real languages take the implicit values Eng = 0, Kor = 1 and China = 2.
/// </summary>
public enum eLanguage
{
	Error = -1, 
	Eng,
    Kor,
    China,
}

// 서버로부터 오는 메세지
public enum eNET_MESSAGE_TYPE
{
    /// <summary>
    /// Apart from Error, values count up from 0 in declaration order, so inserting or reordering a
    /// member shifts the numeric value of every member after it.
    /// </summary>
    Error = -1,
    
    NickLength,
    NickMustInput,
    EmailInvalid,
    PassLength,
    PassMustInput,
    PassNotMatch,
    ReconnectPlease,
    RestartGame,
    RestartGameByLogout,
    NickExist,
    UserExist,
    WrongPassOrEmail,
    CreateSuccess,
    CheckSuccess,
    UnknownServerError,
    WaitingServerAck,
    UserNameInvalid,
    ChattingLogonSuccess,
    ChattingLogonFailed,
    TooManyRequests,
    NoMessageError,
    UserNotFound,
    NotExistTarget,
    CancellationFighter,
    DeckExistFighter,
    ConditionMissMatch,
    FighterEnchantLvIsMax,
    MaxGrade,
    NotEnoughGold,
    AlreadyEquip,
    NotExistInPartyDeck,
    ProtocolVersionIsNotMatch,
    CheckingProtocolVersion,
    TicketShortage,
    TicketBuySuccess,
    NotFighterCombineCondition,
    GoldBuySuccess,
    CashBuySuccess,
    NotMatchGrade,
    ExistTarget,
    OverMaxCount,
    ItemTryNotEnchant,
    ItemNonExistMaterial,
    ItemHighGradeUseMaterial,
    ItemEnchantUseMaterial,
    NonExistFighterInPartySlot,
    EnchantConfirm,
    ContentsNotReady,
    ADCoolTime,
    ContentsGiveComplete,
    AdViewStoped,
    MaxCountReached,
    BillingPageNotReady,
    OnGooglePlayAuthFailed,
    SaveBackupWarnning,
    SaveRestoreWarnning,
    SaveOrRestoreConfilict,
    SaveUploadComplete,
    SaveResotreComplete,
    BillingFailed,
    PleaseSelectStage,
	Credit,
	ADIsNotReady
};




public enum eSTAGE_DIFFICULTY
{
    Error = -1,
    Normal,     // 쉬움
    Hard,       // 보통
    VeryHard,   // 어려움
}	


public static class cUtility
{
    #region Assert(% 되게 쉽지 않지만)
    /// <summary>
    /// A true condition does nothing; a false one is forwarded to Error with a fixed message.
    /// </summary>
    public static void Assert( bool Condition )
    {
        if( Condition == false )
        {
            Error( "ASSERT!!" );
        }
    }
    #endregion

    #region 에러 처리
    /// <summary>
    /// Only the first message part is required; the other six default to empty strings.
    /// </summary>
    public static void Error
    (
          string P1
        , string P2 = ""
        , string P3 = ""
        , string P4 = ""
        , string P5 = ""
        , string P6 = ""
        , string P7 = ""
    )
    {
    }
    #endregion

    public static string GetLocalizedString
        (
            string Eng,
            string Kor,
            string Chinese
        )
    {
        // Reads the language from the global save-data singleton, so XMLLoadManager.s_Instance and
        // its save options must already be loaded before this is called.
        switch( XMLLoadManager.s_Instance._GameSaveData._SaveGameOpt._Entity._eLang )
        {
            case eLanguage.Eng:
                return Eng;
            case eLanguage.Kor:
                return Kor;
            case eLanguage.China:
                return Chinese;
        }
        
        // Reached for eLanguage.Error or any value not listed above, so English is the fallback.
        return Eng;
    }

    public static string CheckNewLineCodeBuild( this string strSrc )
    {
        // Turns the two-character sequence backslash plus n into a real line break; for example
        // the text A\nB as stored in data becomes A and B on separate lines. As an extension
        // method it can be called as text.CheckNewLineCodeBuild().
        return strSrc.Replace( "\\n", "\n" );
    }

    #region 터치 입력 처리 함수
    /// <summary>
    /// i must be below Input.touchCount, or the array index throws.
    /// </summary>
    public static Vector2 GetTouchPos( int i ) { return Input.touches[i].position; }
    public static TouchPhase GetTouchPhase( int i ) { return Input.touches[i].phase; }
    public static int GetTouchCnt() { return Input.touchCount; }

    public static float GetZoomDelta()
    {
        // 다중터치인 경우
        int iTouchCnt = Input.touchCount;
        // Zoom is measured only with exactly two fingers down; any other count gives 0.
        if( iTouchCnt != 2 )
            return 0.0f;

        Touch touch0 = Input.touches[0];
        Touch touch1 = Input.touches[1];

        if( touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved )
        {
            Vector2 vCurDiff = touch0.position - touch1.position;

            // The previous finger positions are rebuilt by subtracting each touch's deltaPosition
            // from its current position.
            Vector2 vPrevDiff = ( touch0.position - touch0.deltaPosition ) - ( touch1.position - touch1.deltaPosition );

            // Positive when the fingers move together and negative when they spread apart. For
            // example, a previous gap of 300 pixels and a current gap of 200 give (300 - 200) / 50
            // = 2.
            return ( vPrevDiff.magnitude - vCurDiff.magnitude ) / 50.0f;
        }

        return 0.0f;
    }

    public static Vector2 GetTouchDelta()
    {
        // 멀티터치가 들어온 경우(잠깐 on 제스쳐로서만 기능)
        int iTouchCnt = Input.touchCount;
        // Only a single touch pans, so a two-finger zoom does not also produce a drag delta.
        if( iTouchCnt != 1 )
            return Vector2.zero;

        Vector2 vDelta = Input.touches[0].deltaPosition;

        return vDelta;
    }
    #endregion

    #region Transform 오브젝트 검색 처리 함수 & Renderer 검색

    /// <summary>
    /// A depth-first, parent-first search that checks Target itself before its children and returns
    /// the first transform whose name matches, or null if none does.
    /// </summary>
    public static Transform FindObjectByName( this Transform Target, string Name )
    {
        if( Target.name == Name )
        {
            return Target;
        }

        foreach( Transform Child in Target )
        {
            Transform Obj = cUtility.FindObjectByName( Child, Name );
            if( null != Obj )
                return Obj;
        }

        return null;
    }

    public static Vector2 GetCurrentMainScreenPixelSize()
    {
        Vector2 v = Vector2.zero;
        
        // With no main camera the result stays (0, 0), so callers must treat zero as "no camera".
        if( Camera.main != null )
        {
            v.x = Camera.main.pixelWidth;
            v.y = Camera.main.pixelHeight;
        }

        return v;
    }

    /// <summary>
    /// Uses the same parent-first, depth-first order as FindObjectByName and returns the first
    /// Renderer found, or null.
    /// </summary>
    public static Renderer FindRenderer( Transform Target )
    {
        if (Target.GetComponent<Renderer>() != null)
        {
            return Target.GetComponent<Renderer>();
        }
        foreach (Transform Child in Target)
        {
            Renderer RenderObj = cUtility.FindRenderer( Child );
            if (RenderObj != null)
                return RenderObj;
        }

        return null;
    }

    public static void SetObjectAlphaRecursive( Transform Target, float Alpha )
    {
        // Only objects that have both a ParticleSystem and a Renderer are changed, but the walk
        // still visits every child.
        if( null != Target.GetComponent< ParticleSystem >() && null != Target.GetComponent< Renderer >() )
        {
            // Color is a struct, so the copy is modified and then assigned back; changing color.a
            // alone would not reach the material.
            Color color = Target.GetComponent< Renderer >().material.color;
            color.a = Alpha;
            Target.GetComponent< Renderer >().material.color = color;
        }

        foreach( Transform Child in Target )
        {
            cUtility.SetObjectAlphaRecursive( Child, Alpha );
        }
    }

    // @ liveTime -> 몇초 뒤에 파티클이 꺼짐
    public static void SetParticleEffectDisableRecursive( Transform Target, float ParticleLifeTime )
    {
        if( null != Target.GetComponent<ParticleSystem>() )
        {
            // Unity's MainModule writes through to its particle system, so setting these fields
            // takes effect without assigning the module back. With looping off, the system plays
            // once instead of repeating.
            ParticleSystem.MainModule main = Target.GetComponent<ParticleSystem>().main;
            main.startLifetimeMultiplier = ParticleLifeTime;
            main.loop = false;
        }

        foreach( Transform Child in Target )
        {
            cUtility.SetParticleEffectDisableRecursive( Child, ParticleLifeTime );
        }
    }

    /// <summary>
    /// A transform is a match when the bit for its layer index is set in the mask; for example,
    /// layer 8 is 1 &lt;&lt; 8 = 256. refTransList must already exist, because matches are appended
    /// to it.
    /// </summary>
    public static void GetObjectListsByLayer
        ( Transform Target
        , LayerMask Mask
        , ref List<Transform> refTransList
        )
    {
        // 내 레이어를 검색한다
        if (0 != ((1 << Target.gameObject.layer) & Mask.value))
        {
            refTransList.Add(Target);
        }
        // 안맞으면 Child 순환돌면서 검색
        else
        {
            // Children are searched only when the parent does not match, so the descendants of a
            // matching transform are never added.
            foreach(Transform Child in Target)
            {
                cUtility.GetObjectListsByLayer(Child, Mask, ref refTransList);
            }
        }
    }

    // @ 재귀로 Child 객체의 Layer 마스크 설정
    public static void SetObjectLayerMaskRecursive( GameObject TargetObject, int LayerVal )
    {
        // LayerVal is a layer index, as GameObject.layer expects, not a bitmask. The whole subtree
        // ends up on that layer.
        TargetObject.layer = LayerVal;

        // 돌면서 모든 Child 객체들을 체크해 준다
        foreach( Transform Child in TargetObject.transform )
        {
            cUtility.SetObjectLayerMaskRecursive( Child.gameObject, LayerVal );
        }
    }

    // XML Serialized string is Valid?
    public static bool IsEmptyXMLString( string Str )
    {
        if (Str == null || 0 >= Str.Length)
            return true;

        // Any string containing "0.0" anywhere counts as empty; for example both "0.0" and "10.05"
        // return true, while "1.0" does not.
        if (Str.IndexOf("0.0") != -1)
            return true;

        // Only the exact string "0" matches here, so "00" returns false.
        if ("0" == Str)
            return true;

        return false;
    }

    /// <summary>
    /// Enables or disables every Renderer in the subtree, including on Obj itself.
    /// </summary>
    public static void EnableRender( Transform Obj, bool bRender )
    {
        if( Obj.GetComponent<Renderer>() != null )
        {
            Obj.GetComponent<Renderer>().enabled = bRender;
        }

        foreach( Transform Child in Obj )
        {
            cUtility.EnableRender( Child, bRender );
        }
    }

    public static Animation FindAnimationObject( Transform Obj )
    {
        // An Animation with no clips is skipped, but its children are still searched, in the same
        // parent-first order.
        if( Obj.GetComponent<Animation>() != null && Obj.GetComponent<Animation>().GetClipCount() > 0 )
        {
            return Obj.GetComponent<Animation>();
        }

        foreach (Transform Child in Obj)
        {
            Animation ResultObj = cUtility.FindAnimationObject( Child );
            if( ResultObj != null )
                return ResultObj;
        }

        return null;
    }

    public static void FindAllAnimationObject( Transform Obj, ref List<Animation> retvecAni )
    {
        if( Obj.GetComponent<Animation>() != null && Obj.GetComponent<Animation>().GetClipCount() > 0 )
        {
            // The list is created only when the first match is found, so a caller that passes null
            // gets null back if nothing matches. This is why the parameter is ref.
            if( retvecAni == null )
                retvecAni = new List<Animation>();

            retvecAni.Add( Obj.GetComponent<Animation>() );
        }

        foreach (Transform Child in Obj)
        {
            cUtility.FindAllAnimationObject( Child, ref retvecAni );
        }
    }

    /// <summary>
    /// The two UTF-8 helpers are inverses used by the XML serialize and deserialize methods below.
    /// </summary>
    public static string UTF8ByteArrayToString( byte[] characters )
    {
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
	    
        string constructedString = encoding.GetString( characters );
        return constructedString;
    }

    public static byte[] StringToUTF8ByteArray( string pXmlString )
    {
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
	    
        byte[] byteArray = encoding.GetBytes( pXmlString );
        return byteArray;
    }

    public static void GetSaveAbleFilePath
        ( out string retPath
        , string FileName
        )
    {
        retPath = string.Empty;

        string InFile = FileName;
        string dir = Application.persistentDataPath;
        // Directory.CreateDirectory does nothing when the folder already exists, so the returned
        // path is usable either way.
        FileInfo fInfo = new FileInfo(dir);
        if(fInfo.Exists == false)
        {
            Directory.CreateDirectory(dir);
        }
        // For example, FileName "save.xml" gives persistentDataPath + "/save.xml". The file itself
        // is not created here.
        retPath = dir + "/" + InFile;
    }

    public static object DeserializeObject<TypeName>
        ( string pXmlizedString
        )
    {
        XmlSerializer xs = null;

        xs = new XmlSerializer(typeof(TypeName));
        
        // The string is encoded to UTF-8 bytes before parsing. The result is returned as object,
        // so callers cast it to TypeName themselves.
        MemoryStream memoryStream = new MemoryStream(cUtility.StringToUTF8ByteArray(pXmlizedString));
        return xs.Deserialize(memoryStream);
    }

    public static string SerializeObject<TypeName>
        (object pObject
        )
    {
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(TypeName));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        // BaseStream is the same MemoryStream the writer was built on, so ToArray collects the
        // serialized bytes.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = cUtility.UTF8ByteArrayToString(memoryStream.ToArray());
        
        return XmlizedString;
    }

    public static bool SaveToFile
    (
        string strData,
        string strPath
    )
    {

        StreamWriter outfile;

        FileInfo fInfo = new FileInfo(strPath);
        // CreateText creates the file or overwrites an existing one with UTF-8 text.
        outfile = fInfo.CreateText();

        outfile.Write(strData);
        outfile.Close();

        // Returns true whenever writing finishes; I/O errors surface as exceptions instead of
        // false.
        return true;
    }
    #endregion

    #region 마우스 이벤트에 대한 피킹 연산
    public static bool Picking
    (
        Ray WorldRay,
        float Dist,

        out Vector3 retPickPos,
        out GameObject retHiter,
        LayerMask CollisionMask
    )
    {

        // Both out values get defaults first, so on a miss the position is Vector3.zero and the
        // object is null.
        retHiter = null;
        retPickPos = Vector3.zero;
        RaycastHit HitRes;
        if (Physics.Raycast(WorldRay, out HitRes, Dist, CollisionMask) == false)
            return false;

        retPickPos = HitRes.point;

        retHiter = HitRes.collider.gameObject;

        return true;
    }

    public static bool Picking
    (
        Ray WorldRay,
        float Dist,

        out Vector3 retPickPos,

        LayerMask CollisionMask
    )
    {
        // Uses the full overload and discards the hit object, returning only the hit point and the
        // result.
        GameObject Not;
        return Picking( WorldRay, Dist, out retPickPos, out Not, CollisionMask );
             
    }
#endregion

    #region ID 처리에 대한 체크 함수(다른 ID글자를 포함하면 안됨..띄어쓰기 문제등등..)
    //@@ ID 처리는 다이얼로그 매니저에 접근할 수 없는 외부에서 체크하기위한....Ex) 키입력 
    public static bool IsValidIDString( string ID )
    {
        if( string.IsNullOrEmpty(ID) )
            return false;

        // Rejects only the plain space character; tabs and other whitespace still pass. For
        // example, "a b" fails and "ab" passes.
        if( ID.Contains(" ") )
            return false;

        if( ID.Contains("\"") )
            return false;

        if( ID.Contains("\'") )
            return false;

        return true;
    }
    #endregion

    // @ ,를 추가한 정수 텍스트
    public static string MakeCommaFormatString( int IntegerValue )
    {
        string CommaFormatString = string.Empty;
        int PlaceCounter = 0;
        int CalcIndex = 1;
        int Remain = 0;
        // Walks the digits from the lowest place up. On each pass CalcIndex grows tenfold, and
        // (value % CalcIndex) / (CalcIndex / 10) extracts that digit.
        while( CalcIndex <= IntegerValue )
        {
            CalcIndex *= 10;
            Remain = IntegerValue % CalcIndex;
            Remain = Remain / ( CalcIndex / 10 );
            PlaceCounter++;
            // Before every fourth digit a comma is prepended and the counter restarts. For
            // example, 1234 builds "4", "34", "234", then ",234" and finally "1,234".
            if(3 < PlaceCounter )
            {
                CommaFormatString = "," + CommaFormatString;
                PlaceCounter = 1;
            }
            CommaFormatString = Remain.ToString() + CommaFormatString;
        }

        // Zero and negative values never enter the loop, so both come out as "0".
        if( string.IsNullOrEmpty(CommaFormatString) )
            CommaFormatString = "0";

        return CommaFormatString;
    }

    public static string GetTimeFormatStringBySecCount( int SecCount )
    {
        string retForm = string.Empty;

        if( 0 < SecCount )
        {
            int Min = SecCount / 60;
            int Sec = SecCount % 60;
            // Minutes are not folded into hours, and seconds are padded to two digits. For
            // example, 125 gives "(2:05)" and 3725 gives "(62:05)".
            retForm = string.Format( "({0}:{1:00})", Min, Sec );
        }
        else
        {
            // Zero and negative counts both give "(0:00)".
            retForm = "(0:00)";
        }

        return retForm;
    }
}
