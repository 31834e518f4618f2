// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the enum-wrapper values that
// properties and system functions take (new PBIconValue(PBIcon.StopSign), named statics, the raw enum).
namespace Sybase.PowerBuilder
{
    public struct PBFontCharSetValue
    {
        public readonly PBFontCharSet Value;
        public PBFontCharSetValue(PBFontCharSet value) { Value = value; }
        public static PBFontCharSetValue NewPBFontCharSetValue(PBFontCharSet value) => new PBFontCharSetValue(value);
        public static PBFontCharSetValue ANSI_CHARSET => new PBFontCharSetValue(PBFontCharSet.Ansi);
        public static PBFontCharSetValue RussianCharset => new PBFontCharSetValue(PBFontCharSet.Russian);
        public static PBFontCharSetValue Russian => new PBFontCharSetValue(PBFontCharSet.Russian);
        public static PBFontCharSetValue ANSI => new PBFontCharSetValue(PBFontCharSet.Ansi);
        public static implicit operator PBFontCharSetValue(PBFontCharSet value) => new PBFontCharSetValue(value);
    }
    public struct PBFontFamilyValue
    {
        public readonly PBFontFamily Value;
        public PBFontFamilyValue(PBFontFamily value) { Value = value; }
        public static PBFontFamilyValue NewPBFontFamilyValue(PBFontFamily value) => new PBFontFamilyValue(value);
        public static PBFontFamilyValue Swiss => new PBFontFamilyValue(PBFontFamily.Swiss);
        public static PBFontFamilyValue PBSwiss => new PBFontFamilyValue(PBFontFamily.Swiss);
        public static PBFontFamilyValue SwissFamily => new PBFontFamilyValue(PBFontFamily.Swiss);
        public static implicit operator PBFontFamilyValue(PBFontFamily value) => new PBFontFamilyValue(value);
    }
    public struct PBFontPitchValue
    {
        public readonly PBFontPitch Value;
        public PBFontPitchValue(PBFontPitch value) { Value = value; }
        public static PBFontPitchValue NewPBFontPitchValue(PBFontPitch value) => new PBFontPitchValue(value);
        public static PBFontPitchValue Variable => new PBFontPitchValue(PBFontPitch.Variable);
        public static PBFontPitchValue PBVariable => new PBFontPitchValue(PBFontPitch.Variable);
        public static PBFontPitchValue VariablePitch => new PBFontPitchValue(PBFontPitch.Variable);
        public static implicit operator PBFontPitchValue(PBFontPitch value) => new PBFontPitchValue(value);
    }
    public struct PBIconValue
    {
        public readonly PBIcon Value;
        public PBIconValue(PBIcon value) { Value = value; }
        public static PBIconValue NewPBIconValue(PBIcon value) => new PBIconValue(value);
        public static PBIconValue StopSign => new PBIconValue(PBIcon.StopSign);
        public static implicit operator PBIconValue(PBIcon value) => new PBIconValue(value);
    }
    public struct PBDWBufferValue
    {
        public readonly PBDWBuffer Value;
        public PBDWBufferValue(PBDWBuffer value) { Value = value; }
        public static PBDWBufferValue NewPBDWBufferValue(PBDWBuffer value) => new PBDWBufferValue(value);
        public static PBDWBufferValue PRIMARY => new PBDWBufferValue(PBDWBuffer.Primary);
        public static PBDWBufferValue Primary => new PBDWBufferValue(PBDWBuffer.Primary);
        public static implicit operator PBDWBufferValue(PBDWBuffer value) => new PBDWBufferValue(value);
        public static implicit operator PBDWBufferValue(int value) => new PBDWBufferValue((PBDWBuffer)value);
        public static PBBoolean operator ==(PBDWBufferValue a, PBDWBufferValue b) => a.Value == b.Value;
        public static PBBoolean operator !=(PBDWBufferValue a, PBDWBufferValue b) => a.Value != b.Value;
        public override bool Equals(object o) => o is PBDWBufferValue x && x.Value == Value;
        public override int GetHashCode() => (int)Value;
    }
    public struct PBBorderStyleValue
    {
        public readonly PBBorderStyle Value;
        public PBBorderStyleValue(PBBorderStyle value) { Value = value; }
        public static PBBorderStyleValue NewPBBorderStyleValue(PBBorderStyle value) => new PBBorderStyleValue(value);
        public static PBBorderStyleValue StyleLowered => new PBBorderStyleValue(PBBorderStyle.StyleLowered);
        public static PBBorderStyleValue LoweredBorder => new PBBorderStyleValue(PBBorderStyle.StyleLowered);
        public static PBBorderStyleValue Lowered => new PBBorderStyleValue(PBBorderStyle.StyleLowered);
        public static implicit operator PBBorderStyleValue(PBBorderStyle value) => new PBBorderStyleValue(value);
    }
    public struct PBButtonValue
    {
        public readonly PBButton Value;
        public PBButtonValue(PBButton value) { Value = value; }
        public static PBButtonValue NewPBButtonValue(PBButton value) => new PBButtonValue(value);
        public static implicit operator PBButtonValue(PBButton value) => new PBButtonValue(value);
    }
    public struct PBConvertTypeValue
    {
        public readonly PBConvertType Value;
        public PBConvertTypeValue(PBConvertType value) { Value = value; }
        public static implicit operator PBConvertTypeValue(PBConvertType value) => new PBConvertTypeValue(value);
    }
    public struct PBSaveAsTypeValue
    {
        public readonly PBSaveAsType Value;
        public PBSaveAsTypeValue(PBSaveAsType value) { Value = value; }
        public static PBSaveAsTypeValue NewPBSaveAsTypeValue(PBSaveAsType value) => new PBSaveAsTypeValue(value);
        public static implicit operator PBSaveAsTypeValue(PBSaveAsType value) => new PBSaveAsTypeValue(value);
        public static PBBoolean operator ==(PBSaveAsTypeValue a, PBSaveAsTypeValue b) => a.Value == b.Value;
        public static PBBoolean operator !=(PBSaveAsTypeValue a, PBSaveAsTypeValue b) => a.Value != b.Value;
        public override bool Equals(object o) => o is PBSaveAsTypeValue x && x.Value == Value;
        public override int GetHashCode() => (int)Value;
    }
    public struct PBDWItemStatusValue
    {
        public readonly PBDWItemStatus Value;
        public PBDWItemStatusValue(PBDWItemStatus value) { Value = value; }
        public static PBDWItemStatusValue NewPBDWItemStatusValue(PBDWItemStatus value) => new PBDWItemStatusValue(value);
        public static implicit operator PBDWItemStatusValue(PBDWItemStatus value) => new PBDWItemStatusValue(value);
        public static PBBoolean operator ==(PBDWItemStatusValue a, PBDWItemStatusValue b) => a.Value == b.Value;
        public static PBBoolean operator !=(PBDWItemStatusValue a, PBDWItemStatusValue b) => a.Value != b.Value;
        public override bool Equals(object o) => o is PBDWItemStatusValue x && x.Value == Value;
        public override int GetHashCode() => (int)Value;
    }
    public struct PBAlignmentValue
    {
        public readonly PBAlignment Value;
        public PBAlignmentValue(PBAlignment value) { Value = value; }
        public static PBAlignmentValue NewPBAlignmentValue(PBAlignment value) => new PBAlignmentValue(value);
        public static PBAlignmentValue Center => new PBAlignmentValue(PBAlignment.Center);
        public static implicit operator PBAlignmentValue(PBAlignment value) => new PBAlignmentValue(value);
    }
    public struct PBFileModeValue
    {
        public readonly PBFileMode Value;
        public PBFileModeValue(PBFileMode value) { Value = value; }
        public static implicit operator PBFileModeValue(PBFileMode value) => new PBFileModeValue(value);
    }
    public struct PBKeyCodeValue
    {
        public readonly PBKeyCode Value;
        public PBKeyCodeValue(PBKeyCode value) { Value = value; }
        public static implicit operator PBKeyCodeValue(PBKeyCode value) => new PBKeyCodeValue(value);
        public static PBBoolean operator ==(PBKeyCodeValue a, PBKeyCodeValue b) => a.Value == b.Value;
        public static PBBoolean operator !=(PBKeyCodeValue a, PBKeyCodeValue b) => a.Value != b.Value;
        public override bool Equals(object o) => o is PBKeyCodeValue x && x.Value == Value;
        public override int GetHashCode() => (int)Value;
    }
    public struct PBFileAccessValue
    {
        public readonly PBFileAccess Value;
        public PBFileAccessValue(PBFileAccess value) { Value = value; }
        public static implicit operator PBFileAccessValue(PBFileAccess value) => new PBFileAccessValue(value);
    }
    public struct PBFileLockValue
    {
        public readonly PBFileLock Value;
        public PBFileLockValue(PBFileLock value) { Value = value; }
        public static implicit operator PBFileLockValue(PBFileLock value) => new PBFileLockValue(value);
    }
    public struct PBWriteModeValue
    {
        public readonly PBWriteMode Value;
        public PBWriteModeValue(PBWriteMode value) { Value = value; }
        public static implicit operator PBWriteModeValue(PBWriteMode value) => new PBWriteModeValue(value);
    }
    public struct PBTrigEventValue
    {
        public readonly PBTrigEvent Value;
        public PBTrigEventValue(PBTrigEvent value) { Value = value; }
        public static implicit operator PBTrigEventValue(PBTrigEvent value) => new PBTrigEventValue(value);
    }
    public struct PBEncodingValue
    {
        public readonly PBEncoding Value;
        public PBEncodingValue(PBEncoding value) { Value = value; }
        public static implicit operator PBEncodingValue(PBEncoding value) => new PBEncodingValue(value);
    }
    public struct PBMaskDataTypeValue
    {
        public readonly PBMaskDataType Value;
        public PBMaskDataTypeValue(PBMaskDataType value) { Value = value; }
        public static implicit operator PBMaskDataTypeValue(PBMaskDataType value) => new PBMaskDataTypeValue(value);
    }
    public struct PBPointerValue
    {
        public readonly PBPointer Value;
        public PBPointerValue(PBPointer value) { Value = value; }
        public static implicit operator PBPointerValue(PBPointer value) => new PBPointerValue(value);
    }
    public struct PBRichTextToolbarActivationValue
    {
        public readonly PBRichTextToolbarActivation Value;
        public PBRichTextToolbarActivationValue(PBRichTextToolbarActivation value) { Value = value; }
        public static implicit operator PBRichTextToolbarActivationValue(PBRichTextToolbarActivation value) => new PBRichTextToolbarActivationValue(value);
    }
}
