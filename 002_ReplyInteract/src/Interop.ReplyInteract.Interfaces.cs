/*
 * Describes the ReplyInteract COM objects to .NET in three layers: I-prefixed interfaces with each
 * object's calls, _Event interfaces with the ways to attach handlers, and unprefixed interfaces
 * that join the two. Each I-interface with members takes a BaseConnection, through
 * let_BaseConnection or a write-only BaseConnection property, and several add Start and Stop. The
 * ComImport classes at the end carry a class ID and, where they raise events, name their source
 * interface. Their members are extern with InternalCall, so the runtime provides the bodies and
 * each call goes to the COM object.
 */
namespace ReplyInteract
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Implemented by IBaseConnectionEvents_EventProvider with add_ and remove_ methods.
    /// </summary>
    public interface IBaseConnectionEvents_Event
    {
        /// <summary>
        /// Attaching and detaching are plain methods here, not a C# event, so callers write
        /// add_BaseOnLine(handler) and remove_BaseOnLine(handler) directly, passing to remove a
        /// delegate equal to the one they added.
        /// </summary>
        void add_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler value);
        void remove_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler value);
    }

    /// <summary>
    /// Implemented by IBaseManageEvents_EventProvider with add_ and remove_ methods.
    /// </summary>
    public interface IBaseManageEvents_Event
    {
        /// <summary>
        /// Only BasicFeature, BaseConfig and BaseModelInfo have add_ and remove_ pairs here, and
        /// BaseManageClass implements just these three.
        /// </summary>
        void add_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler);
        void remove_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler);
        void add_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler);
        void remove_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler);
        void add_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler);
        void remove_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler);
    }

    /// <summary>
    /// Unlike the two interfaces above, these members are C# events, so handlers attach with += and
    /// detach with -=.
    /// </summary>
    public interface ISignInEvents_Event
    {
        event ISignInEvents_KeyStatusEventHandler KeyStatus;
        event ISignInEvents_KeyAuthorizeEventHandler KeyAuthorize;
        event ISignInEvents_BackgroundSignInStatusEventHandler BackgroundSignInStatus;
        event ISignInEvents_KeyPressStatusEventHandler KeyPressStatus;
        event ISignInEvents_KeyLoginStatusEventHandler KeyLoginStatus;
        event ISignInEvents_DynamicIDEventHandler DynamicID;
        event ISignInEvents_KeyLoginHardInfoEventHandler KeyLoginHardInfo;
        event ISignInEvents_KeyAuthorizeSNEventHandler KeyAuthorizeSN;
        event ISignInEvents_KeyLoginStatusSNEventHandler KeyLoginStatusSN;
        event ISignInEvents_KeyStatusSNEventHandler KeyStatusSN;
        event ISignInEvents_KeyLoginInfoSNEventHandler KeyLoginInfoSN;
        event ISignInEvents_KeyLoginHardInfoExEventHandler KeyLoginHardInfoEx;
        event ISignInEvents_KeyStatusUID2EventHandler KeyStatusUID2;
        event ISignInEvents_BaseCmdStatusEventHandler BaseCmdStatus;
    }

    /// <summary>
    /// Adds nothing to IBaseConnectionEvents_Event; it is the type that every let_BaseConnection
    /// and BaseConnection setter takes.
    /// </summary>
    public interface BaseConnection : IBaseConnectionEvents_Event
    {
    }

    public interface IBatchScore
    {
    }

    public interface IBatchScoreEvents_Event
    {
    }

    public interface BatchScore : IBatchScore, IBatchScoreEvents_Event
    {
    }

    public interface IBatchVote
    {
    }

    public interface IBatchVoteEvents_Event
    {
    }

    public interface BatchVote : IBatchVote, IBatchVoteEvents_Event
    {
    }

    public interface IChoices
    {
        /// <summary>
        /// An ordinary method named like a COM property put; ITrueFalse and IBaseManage take the
        /// same input through a write-only BaseConnection property instead.
        /// </summary>
        void let_BaseConnection(BaseConnection Value);
        /// <summary>
        /// Start and Stop return strings, which the classes below mark as BSTR for marshalling.
        /// </summary>
        string Start();
        string Stop();
    }

    public interface IChoicesEvents_Event
    {
        /// <summary>
        /// Uses IChoicesEvents_KeyStatusEventHandler; the same-looking Sequence and Number events
        /// use their own delegate types.
        /// </summary>
        event IChoicesEvents_KeyStatusEventHandler KeyStatus;
    }

    public interface Choices : IChoices, IChoicesEvents_Event
    {
    }

    public interface ICloze
    {
        void let_BaseConnection(BaseConnection Value);
        string Start();
        string Stop();
    }

    public interface IClozeEvents_Event
    {
    }

    public interface Cloze : ICloze, IClozeEvents_Event
    {
    }

    public interface IElection
    {
    }

    public interface IElectionEvents_Event
    {
    }

    public interface Election : IElection, IElectionEvents_Event
    {
    }

    public interface IEvaluation
    {
    }

    public interface IEvaluationEvents_Event
    {
    }

    public interface Evaluation : IEvaluation, IEvaluationEvents_Event
    {
    }

    public interface IExamination
    {
    }

    public interface IExaminationEvents_Event
    {
    }

    public interface Examination : IExamination, IExaminationEvents_Event
    {
    }

    public interface IGrade
    {
    }

    public interface IGradeEvents_Event
    {
    }

    public interface Grade : IGrade, IGradeEvents_Event
    {
    }

    public interface IHardwareMonitor
    {
        /// <summary>
        /// IHardwareMonitor has no Start or Stop; its only call passes in the connection, and its
        /// data arrives through KeyMonitorStatus.
        /// </summary>
        void let_BaseConnection(BaseConnection Value);
    }

    public interface IHardwareMonitorEvents_Event
    {
        event IHardwareMonitorEvents_KeyMonitorStatusEventHandler KeyMonitorStatus;
    }

    public interface HardwareMonitor : IHardwareMonitor, IHardwareMonitorEvents_Event
    {
    }

    public interface ISequence
    {
        void let_BaseConnection(BaseConnection Value);
        string Start();
        string Stop();
    }

    public interface ISequenceEvents_Event
    {
        event ISequenceEvents_KeyStatusEventHandler KeyStatus;
    }

    public interface Sequence : ISequence, ISequenceEvents_Event
    {
    }

    public interface INumber
    {
        void let_BaseConnection(BaseConnection Value);
        string Start();
        string Stop();
    }

    public interface INumberEvents_Event
    {
        event INumberEvents_KeyStatusEventHandler KeyStatus;
    }

    public interface Number : INumber, INumberEvents_Event
    {
    }

    /// <summary>
    /// As with IHardwareMonitor, the connection is the only thing that can be set, and KeypadManage
    /// adds no events.
    /// </summary>
    public interface IKeypadManage
    {
        void let_BaseConnection(BaseConnection Value);
    }

    public interface KeypadManage : IKeypadManage
    {
    }

    public interface ITrueFalse
    {
        /// <summary>
        /// Write-only: there is no getter, so code that needs the connection later must keep its
        /// own reference.
        /// </summary>
        BaseConnection BaseConnection { set; }
        string Start();
        string Stop();
    }

    public interface TrueFalse : ITrueFalse
    {
    }

    public interface IBaseManage
    {
        BaseConnection BaseConnection { set; }
        /// <summary>
        /// Takes the same six values, in the same order, that the BasicFeature event reports.
        /// </summary>
        void SetBasicFeature(int BaseID, int ReportMode, int TurnOff, int Backlight, int Feedback, int Submission);
    }

    /// <summary>
    /// Joins the call interface with the three add_/remove_ pairs of IBaseManageEvents_Event.
    /// </summary>
    public interface BaseManage : IBaseManage, IBaseManageEvents_Event
    {
    }

    /// <summary>BaseConnection Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("ec771303-d682-4162-9c85-cb93c009f6e3"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.IBaseConnectionEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BaseConnectionClass : BaseConnection, IBaseConnectionEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler handler);
        /// <summary>
        /// Each add_/remove_ member is virtual extern with InternalCall, so it has no C# body; the
        /// runtime supplies it for this ComImport class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler handler);
    }

    /// <summary>BaseManage Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("535e6e6c-c5bc-4ca9-8bb8-74faca8d346b"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.IBaseManageEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BaseManageClass : IBaseManage, BaseManage, IBaseManageEvents_Event
    {
        // Methods
        public virtual extern BaseConnection BaseConnection
        {
            // Only a setter is declared; [param: In, MarshalAs(UnmanagedType.Interface)] passes
            // the value to COM as an interface pointer, in one direction.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// All six ints are [In] and passed by value, and the call returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBasicFeature([In] int BaseID, [In] int ReportMode, [In] int TurnOff, [In] int Backlight, [In] int Feedback, [In] int Submission);
        /// <summary>
        /// These add_/remove_ pairs implement IBaseManageEvents_Event directly and are the only way
        /// this class exposes events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void add_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void remove_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler);
    }

    /// <summary>KeypadManage Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("dac4b49f-7b16-4183-b9d9-c68e2ea774e4"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class KeypadManageClass : IKeypadManage, KeypadManage
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
    }

    /// <summary>Sequence Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("43d49cac-c29f-4308-9e53-039cb32b07ea"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.ISequenceEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SequenceClass : ISequence, Sequence, ISequenceEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Start and Stop are marked BSTR, so the interop marshaller turns each returned COM string
        /// into a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        /// <summary>
        /// Declared extern like the methods, this event implements ISequenceEvents_Event.KeyStatus,
        /// and its handlers must be ISequenceEvents_KeyStatusEventHandler.
        /// </summary>
        public virtual extern event ISequenceEvents_KeyStatusEventHandler KeyStatus;
    }

    /// <summary>Number Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("b7454c40-dc57-434a-a178-9fdaf1652003"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ReplyInteract.INumberEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class NumberClass : INumber, Number, INumberEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_BaseConnection([In, MarshalAs(UnmanagedType.Interface)] BaseConnection Value);
        /// <summary>
        /// Same members as SequenceClass, but its KeyStatus event takes
        /// INumberEvents_KeyStatusEventHandler, so handlers cannot be shared between the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
        public virtual extern event INumberEvents_KeyStatusEventHandler KeyStatus;
    }

    /// <summary>TrueFalse Class. Its class ID is not in the interop files: this Guid is a fresh one.</summary>
    [ComImport, Guid("77d440fd-42a0-42f1-937e-e8330395b36c"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TrueFalseClass : ITrueFalse, TrueFalse
    {
        // Methods
        public virtual extern BaseConnection BaseConnection
        {
            // This class lists no ComSourceInterfaces and declares no event; the connection goes
            // in through this setter.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Same BSTR return handling as the other Start and Stop methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Stop();
    }
}
