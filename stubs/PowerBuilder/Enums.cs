// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the enumerations, with every
// member spelling the generated code uses. Spellings of one PowerBuilder value share its number.
using System;

namespace Sybase.PowerBuilder
{
    public enum PBIcon { Information = 0, kInformation = 0, StopSign = 1, STOPSIGN = 1, Stop = 1, Error = 1, kStop = 1,
        Exclamation = 2, EXCLAMATION = 2, Warning = 2, kExclamation = 2, kIconWarning = 2, Question = 3, QUESTION = 3, kQuestion = 3, kIconQuestion = 3, None = 4 }

    // Numbered as the callers' casts read the answers: (PBButton)4 asks to proceed with Retry as w_system_settings does
    // by name, (PBButton)5 asks Yes/No/Cancel (c__cb_cancel).
    public enum PBButton { Ok = 0, OKCancel = 1, YesNo = 2, YESNO = 2, kYesNo = 2, kButtonYesNo = 2, AbortRetryIgnore = 3, RetryCancel = 4, YesNoCancel = 5 }

    /// <summary>Character sets by their Windows numbers.</summary>
    public enum PBFontCharSet { Ansi = 0, ANSI = 0, PBFontCharSetAnsi = 0, Standard = 0, Russian = 204, RussianCharSet = 204, RUSSIAN = 204, PBRussianCharSet = 204,
        PBFONTCHARSET_RUSSIAN = 204, kRUSSIAN = 204, PBFontCharSetRussian = 204, RussianCharset = 204, FontCharSetRussian = 204 }

    public enum PBFontFamily { AnyFont = 0, Roman = 1, Swiss = 2, PBSwiss = 2, PBFONT_SWISS = 2, SWISS = 2, PBFontFamilySwiss = 2, kSWISS = 2, FontFamilySwiss = 2, Modern = 3, Script = 4, Decorative = 5 }

    public enum PBFontPitch { Default = 0, Fixed = 1, Variable = 2, PBFONTPITCH_VARIABLE = 2, VARIABLE = 2, PBVariable = 2, PBFontPitchVariable = 2,
        PBVariablePitch = 2, kVARIABLE = 2, FontPitchVariable = 2, VariablePitch = 2 }

    public enum PBDWBuffer { Primary = 0, PRIMARY = 0, kPrimary = 0, Delete = 1, Filter = 2 }

    public enum PBDWItemStatus { NotModified = 0, DataModified = 1, New = 2, NewModified = 3 }

    public enum PBSaveAsType { Excel = 0, Text = 1, kText = 1, CSV = 2, kCsv = 2, Excel5 = 14, XML = 15, Excel8 = 18, kExcel8 = 18 }

    public enum PBBorderStyle { NoBorder = 0, Shadowbox = 1, Box = 2, Resize = 3, Underline = 4, StyleLowered = 5, Lowered = 5, PBStyleLowered = 5,
        InsetLowered = 5, STATICEDGE = 5, PBBorderStyleStyleLowered = 5, kStyleLowered = 5, Raised = 6 }

    public enum PBAlignment { Left = 0, Center = 1, PBCENTER = 1, kCenter = 1, Right = 2, Justify = 3 }

    public enum PBConvertType { XPixelsToUnits = 0, YPixelsToUnits = 1, XUnitsToPixels = 2, YUnitsToPixels = 3 }

    public enum PBFileMode { LineMode = 0, StreamMode = 1, TextMode = 2 }
    public enum PBFileAccess { Read = 0, Write = 1 }
    public enum PBFileLock { LockReadWrite = 0, LockRead = 1, LockWrite = 2, Shared = 3 }
    public enum PBWriteMode { Append = 0, Replace = 1 }
    public enum PBEncoding { PB_ANSI = 0, PB_ASCII = 0, PB_UTF8 = 1, PB_UTF16LE = 2, PB_UTF16BE = 3 }
    public enum PBRegistryValueType { String = 0, Number = 1 }
    public enum PBKeyCode { KeyEnter = 13, PBKEY_RETURN = 13, kEnter = 13, KeyShift = 16, kShift = 16, KeyControl = 17, kControl = 17 }
    public enum PBTrigEvent { Clicked = 0, CLICKED = 0 }
    public enum PBMaskDataType { StringMask = 0, DateMask = 1, DateTimeMask = 2, DecimalMask = 3, NumericMask = 4, TimeMask = 5 }
    public enum PBPointer { Arrow = 0, HourGlass = 1 }
    public enum PBRichTextToolbarActivation { RichTextToolbarActivationNever = 0 }

    /// <summary>Types of SQL output and procedure arguments.</summary>
    public enum PBDataType { NotApplicable = 0, Boolean = 1, Char = 2, Date = 3, DateTime = 4, Decimal = 5, Dec = 5, PBDecimalType = 5, Numeric = 5,
        Double = 6, kDouble = 6, PBDecimal = 5, PBDouble = 6, PBLong = 8, PBString = 10, Int = 7, PBINT = 7, Long = 8, LONG = 8, PBLONG = 8, Real = 9, String = 10, STRING = 10, PBSTRING = 10, PBStringType = 10,
        OCTEXT = 10, Time = 11, UInt = 12, ULong = 13, Blob = 14, ANY_T = 15 }

    public enum ParameterStyle { ByValue = 0, By_Value = 0, Value = 0, Val = 0, kValue = 0, In = 0, Default = 0, PowerBuilder = 0,
        ByRef = 1, Ref = 1, Reference = 1 }

    public enum PBArgCallingConvention { Changeable = 0, ByReference = 1 }

    public enum RuntimeErrorCode { NullObjectReference = 1, NULL_OBJECT = 1, NULL_OBJECT_REFERENCE = 1, AccessNullObject = 1, NullObjectAssignment = 1,
        NullObjectException = 1, NullObjectReferenced = 1,
        DivideByZero = 2, DIVIDE_BY_ZERO = 2, DivisionByZero = 2, DivideByZeroException = 2, IntegerDivideByZero = 2, ArithmeticError = 2,
        ArrayBoundsExceeded = 3, ARRAY_BOUNDS_EXCEEDED = 3, ArrayBoundsException = 3, ArrayBoundException = 3, OutOfRange = 3, OutOfBounds = 3,
        IndexArrayOutOfRange = 3, SubscriptOutsideArrayBounds = 3, IndexOutOfBounds = 3 }

    // Metadata enums: they only label the generated attributes.
    public enum PBModifier { None, Public, Unknown, Private, NONE, kPublic, Unspecified, Undefined, NA, Null, PROTECTED, PUBLIC, Default, NOT_DEFINED, PBNone, NULL, Instance }

    public enum PBFunctionType { Function, User, Protected, ObjectFunction, Subroutine, UserFunction, Event, PBUserFunction, String, kPublic, System, Public, None,
        FunctionType_Integer, Boolean, Local, Global, PUBLIC, kUserFunction, OBJECT_FUNCTION, UserObject, NONE, PrivateFunction, PBSharedFunction, Default,
        arraysubscript, USER_EVENT, Integer }

    public enum VariableTypeKind { Instance, INSTANCE, InstanceVariable, kInstanceVar, VARIABLE, InstantiatedVariable, PBString }

    public enum PBGroupType { Window, Function, UserObject, Global, PBFunction, WINDOW, window, Datastore, Application, PB_STRUCTURE, SourceControlled,
        PowerBuilderVisualClass, Visual, Win, PBWin, kWindow, Object, Structure, Data, PBWindow, PBTransaction }

    public enum PBEventTokens
    {
        pbm_bnclicked, clicked, Clicked, pbm_dwnlbuttonclk, pbm_open, pbm_enmodified, pbm_dwnrowchange,
        pbm_dwnitemchange, pbm_ensetfocus, Int32, Action, pbm_constructor, pbm_cbnselchange, pbm_dwnkillfocus,
        RowFocusChanged, Line8, PBEVT_CLICKED, pbm_dwnsetfocus, INVOC, pbm_dwnlbuttondblclk, pbm_closequery,
        SelectionChanged, open, Constructor, CLICKED, pbm_size, pbm_close, pbm_dwnbuttonclicked, closequery,
        selectionchanged, Parm, ItemChanged, GSAll, CreateScript, pbm_dwnchanging, PBWM_CBNSELCHANGE, resize,
        itemchanged, pbm_dwndberror, unsignedint, pbm_dwnitemvalidationerror, GetFocus, DoubleClicked, Activate,
        hidden, MODIFIED, Open, AnyEdit, consumed, pbm_enchange, pbm_enkillfocus, ClientOOBHandling, ServerHandling,
        clicked_token_mask, pbm_dwnitemchangefocus, EVENT_CLICKED, pbm_lbnselchange, NONSYSTEM_EVENT_TOKEN,
        PBWM_SIZE, PBWM_CLOSEQUERY, PBWM_CLOSE, Modified, close, rowfocuschanged, PBMethodPublic,
        PBMethodExtendedDescription, PBMethodReturnType, parent, activated, original, powerobject, pbm_keydown,
        DestructorDefined, ConstructorDefined, RetrieveEnd, evt_clicked, evt_getfocus, pbm_cbnsetfocus, User,
        Syscommand, PbDwnCommit, GSNone, GSOpen, PBEVT_CLOSE, PBEVT_OPEN, PBEVT_CLOSEQUERY, PBEVT_SELECTIONCHANGED,
        WINDOW_OPEN, DDLB_SELECTIONCHANGED, WINDOW_CLOSE, EXTENDED, pbm_vscroll, dwo_clicked, LoseFocus, OPEN,
        CLOSEQUERY, PBE_OPEN, PBE_USER_CLOSE_REQUEST, ITEMCHANGED, LOSEFOCUS, Destructor, OpenFromSheet, Char,
        Scroll, ScrollVertical, force, postConsumed, OpenEvent, Rowfocuschanged, Getfocus, Dwnconstructor,
        Dwnlbuttondblclk, KeyDown, MouseLeftUp, DwnRowChange, MouseLeftDoubleClick, SessionFirstRun, Null,
        WindowClose, StartAnchor, ClientHandling, Stackable, timer, ExtendedDescriptor, pbm_activate,
        pbm_dwnretrieveend, pbm_ncpaint, selchanged, dwnlbuttonclk, modified, lbuttonclk, PB_ue_loosefocus,
        PB_clicked, PB_rowfocuschanged, PB_losefocus, pbm_dwnlbuttonup, pbm_lbuttondown, Window_Open,
        Window_Closeinquery, EVENT_OPEN, EVENT_CLOSE,
        ue_selectionchanged, ue_modified, ue_losefocus, ue_itemchanged, ue_clicked, ue_buttonclicked
    }
}

namespace Sybase.PowerBuilder.DB
{
    public enum DBFetchDirection { Next, First, Prior, Last }
}
