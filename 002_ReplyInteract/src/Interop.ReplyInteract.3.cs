/*
 * Declares managed wrappers for nine COM classes so .NET code can create them and call their
 * methods. Every method is extern with InternalCall, so it has no managed body, and the runtime
 * forwards each call to the COM object behind the instance. Each class carries its own COM class
 * ID and is creatable (FCanCreate). Each exposes no class interface of its own
 * (ClassInterfaceType.None) and names one event source interface through ComSourceInterfaces.
 * Every class offers let_BaseConnection at DispId 0xc9, a by-value property setter taking a
 * BaseConnection interface pointer, and all but HardwareMonitorClass offer Start and Stop
 * returning strings. DispIds belong to each class's own interface, so one number can mean
 * different methods in different classes.
 */
namespace ReplyInteract
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>batchscore Class</summary>
    [ComImport, Guid("162833d6-ddc2-44e6-a0ee-d0191dd2739a"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.IBatchScoreEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BatchScoreClass : IBatchScore, BatchScore, IBatchScoreEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9), SpecialName]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// DispId 0xd1 (209) opens a run with 210 (0xd2) and 0xd3 below, written in mixed hex and
        /// decimal. The BSTR result comes back as a managed string. Because no PreserveSig is set,
        /// a failing HRESULT from the COM side is thrown as an exception rather than returned.
        /// DataBuf is marshalled as a VARIANT, so passing null gives the COM side an empty VARIANT.
        /// </summary>
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        /// <summary>
        /// 210 is decimal for 0xd2, between its neighbours. The parameter shape and marshalling
        /// match StartDownloadItems exactly, so only the DispId selects which operation the COM
        /// object runs.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRandomItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        /// <summary>
        /// Same KeyIDs-plus-VARIANT signature as the two methods above. EvaluationClass declares
        /// StartDownloadRules at 0xd4 instead, so DispIds must not be copied from one class to
        /// another.
        /// </summary>
        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRules([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        /// <summary>
        /// Returns nothing, so the only signal back to the caller is an exception raised from a
        /// failing HRESULT.
        /// </summary>
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopDownload();
        /// <summary>
        /// Start and Stop sit at 0xd5 and 0xd6 here, after the download methods. Other classes
        /// place them elsewhere, for example 0xca and 0xcb in ChoicesClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [DispId(0xd6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
    }

    /// <summary>batchvote Class</summary>
    [ComImport, Guid("b1c4b6ef-ece8-49fd-a2f4-1bf9ae5263f9"), ComSourceInterfaces("ReplyInteract.IBatchVoteEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class BatchVoteClass : IBatchVote, BatchVote, IBatchVoteEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9), SpecialName]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Same signature as BatchScoreClass.StartDownloadItems, but at 0xd4 rather than 0xd1,
        /// because the number must match this class's interface.
        /// </summary>
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRandomItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        /// <summary>
        /// StopDownload is 0xd6 here, while 0xd6 is Stop in BatchScoreClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)]
        public virtual extern void StopDownload();
        /// <summary>
        /// Start and Stop at 0xd7 and 0xd8 follow StopDownload in this class's numbering.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        /// <summary>
        /// The SN variants take KeySNs instead of KeyIDs and otherwise marshal identically. 0xdb
        /// and 220 (0xdc) are consecutive.
        /// </summary>
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadItemsSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRandomItemsSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
    }

    /// <summary>Choices Class</summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("851af251-9048-456a-b0ef-9b54899ef281"), ComSourceInterfaces("ReplyInteract.IChoicesEvents\0\0"), ComImport]
    public class ChoicesClass : IChoices, Choices, IChoicesEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0xc9)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start and Stop take the two DispIds right after the 0xc9 setter, 0xca and 0xcb, as in
        /// EvaluationClass and GradeClass.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        /// <summary>
        /// Adding a handler subscribes through the runtime's COM event support to the
        /// IChoicesEvents source interface named in this class's ComSourceInterfaces attribute. The
        /// handler type must be IChoicesEvents_KeyStatusEventHandler.
        /// </summary>
        public virtual extern event IChoicesEvents_KeyStatusEventHandler KeyStatus;
    }

    /// <summary>Cloze Class</summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("b831dfa9-51fc-4f87-8c56-22171edbc830"), ComSourceInterfaces("ReplyInteract.IClozeEvents\0\0")]
    public class ClozeClass : ICloze, Cloze, IClozeEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0xc9)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start is at 0xcb and Stop at 0xcc here, one higher than in ChoicesClass. No member
        /// declared in this class uses 0xca.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcc)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
    }

    /// <summary>Election Class</summary>
    [Guid("38a7217f-430f-4be5-8642-e1c0b7941783"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("ReplyInteract.IElectionEvents\0\0"), ComImport]
    public class ElectionClass : IElection, Election, IElectionEvents_Event
    {
        // Methods
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// The item download pair starts at 210 (0xd2) and 0xd3, ahead of Start and Stop at 0xd4
        /// and 0xd5.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRandomItems([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        /// <summary>
        /// StopDownload is 0xd6 in this class, after Start and Stop, whereas BatchScoreClass
        /// numbers it before them.
        /// </summary>
        [DispId(0xd6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopDownload();
        /// <summary>
        /// The SN download pair jumps to 0xdd and 0xde. Nothing declared here uses 0xd7 through
        /// 0xdc.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdd)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadItemsSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xde)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRandomItemsSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        /// <summary>
        /// The ballot methods take Ballots as a second BSTR rather than a VARIANT buffer, so
        /// callers pass a string here, not an arbitrary object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadBallots([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.BStr)] string Ballots);
        /// <summary>
        /// Same as StartDownloadBallots but keyed by KeySNs. The two BSTRs are positional, so
        /// swapping KeySNs and Ballots is not caught by the marshaller.
        /// </summary>
        [DispId(0xe0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadBallotsSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.BStr)] string Ballots);
        /// <summary>
        /// A separate parameterless call at 0xe1, distinct from StopDownload at 0xd6.
        /// </summary>
        [DispId(0xe1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StoptDownloadBallots();
    }

    /// <summary>evaluation Class</summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.IEvaluationEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("25a17a61-7322-4027-bd1f-bed454d07e29"), ComImport]
    public class EvaluationClass : IEvaluation, Evaluation, IEvaluationEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0xc9)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start and Stop come first at 0xca and 0xcb. The rules methods follow at 0xd4 and later.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        /// <summary>
        /// StartDownloadRules is at 0xd4 here but at 0xd3 in BatchScoreClass, with the same KeyIDs
        /// and VARIANT buffer parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRules([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopDownload();
        /// <summary>
        /// Eleven 32-bit ints pass by value as COM longs with no MarshalAs needed. KeyID, Mode and
        /// NoKey come first, then Grade1 through Grade8 in positional order, and any mix-up among
        /// same-typed arguments compiles and marshals without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)]
        public virtual extern void ShowResult([In] int KeyID, [In] int Mode, [In] int NoKey, [In] int Grade1, [In] int Grade2, [In] int Grade3, [In] int Grade4, [In] int Grade5, [In] int Grade6, [In] int Grade7, [In] int Grade8);
        /// <summary>
        /// The KeySNs counterpart of StartDownloadRules, at 0xd7, right after ShowResult.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadRulesSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
    }

    /// <summary>examination Class</summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("ReplyInteract.IExaminationEvents\0\0"), Guid("f572918b-5c82-401f-b232-93a68be8ffee"), ClassInterface(ClassInterfaceType.None)]
    public class ExaminationClass : IExamination, Examination, IExaminationEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9), SpecialName]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start, Stop and Quit are at 0xce, 0xcf and 0xd0, and each returns a BSTR converted to a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xce)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [DispId(0xcf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Quit();
        /// <summary>
        /// Takes a single int KeyID and returns nothing. GetExamResults below takes a BSTR list of
        /// KeyIDs instead.
        /// </summary>
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetExamResult([In] int KeyID);
        /// <summary>
        /// Enabled is a bool with no MarshalAs. On a COM method it marshals by default as a
        /// VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPreSubmit([In] int KeyID, [In] bool Enabled);
        /// <summary>
        /// ClearCounter takes one KeyID by value and returns nothing, so only an exception reports
        /// a failure.
        /// </summary>
        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearCounter([In] int KeyID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4)]
        public virtual extern void GetExamResults([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs);
        /// <summary>
        /// ExitExamResults takes no arguments and is a separate call from StopDownload at 0xd7.
        /// </summary>
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExitExamResults();
        /// <summary>
        /// ExamName is a BSTR placed between KeyIDs and DataBuf. The arguments are positional, so
        /// callers must keep that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownload([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In, MarshalAs(UnmanagedType.BStr)] string ExamName, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopDownload();
        /// <summary>
        /// Score and DataType are plain ints passed by value ahead of the VARIANT buffer. 0xdb and
        /// 220 (0xdc) are consecutive, and the SN variant below differs only in taking KeySNs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadAnswers([In, MarshalAs(UnmanagedType.BStr)] string KeyIDs, [In] int Score, [In] int DataType, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartDownloadAnswersSN([In, MarshalAs(UnmanagedType.BStr)] string KeySNs, [In] int Score, [In] int DataType, [In, MarshalAs(UnmanagedType.Struct)] object DataBuf);
    }

    /// <summary>grade Class</summary>
    [ComSourceInterfaces("ReplyInteract.IGradeEvents\0\0"), Guid("acb616f7-d648-4448-a22d-f17b1e456697"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class GradeClass : IGrade, Grade, IGradeEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9), SpecialName]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start and Stop are at 0xca and 0xcb, the same numbers ChoicesClass and EvaluationClass
        /// use for their own interfaces.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
    }

    /// <summary>hardwaremonitor Class</summary>
    [ComImport, Guid("d940fc0b-96a5-4a61-974c-3487af4a2a29"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.IHardwareMonitorEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class HardwareMonitorClass : IHardwareMonitor, HardwareMonitor, IHardwareMonitorEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9), SpecialName]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// The only member besides the connection setter. Subscribing goes through the
        /// IHardwareMonitorEvents source interface named in ComSourceInterfaces, and the handler
        /// must be IHardwareMonitorEvents_KeyMonitorStatusEventHandler.
        /// </summary>
        public virtual extern event IHardwareMonitorEvents_KeyMonitorStatusEventHandler KeyMonitorStatus;
    }
}
