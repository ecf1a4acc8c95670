// Stand-in for the Office enumerations of WPS's type library (the "Office" namespace WPS Writer's types use), from
// MinoNex's own fragment; plain enums, no COM. Member names and values stay as the library defines them.
namespace Office
{
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;

  public enum MsoColorType
  {
    /// <summary>
    /// -2 is the value reported when a range spans differing types. It is hidden from editors but
    /// must stay so such results can still be read.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    msoColorTypeMixed = -2,
    msoColorTypeRGB = 1,
    msoColorTypeScheme = 2,
    msoColorTypeCMYK = 3,
    msoColorTypeCMS = 4,
    msoColorTypeInk = 5
  }

  public enum MsoFillType
  {
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    msoFillMixed = -2,
    msoFillSolid = 1,
    msoFillPatterned = 2,
    msoFillGradient = 3,
    msoFillTextured = 4,
    msoFillBackground = 5,
    msoFillPicture = 6
  }

  public enum MsoReflectionType
  {
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    msoReflectionTypeMixed = -2,
    msoReflectionTypeNone = 0,
    msoReflectionType1 = 1,
    msoReflectionType2 = 2,
    msoReflectionType3 = 3,
    msoReflectionType4 = 4,
    msoReflectionType5 = 5,
    msoReflectionType6 = 6,
    msoReflectionType7 = 7,
    msoReflectionType8 = 8,
    msoReflectionType9 = 9
  }

  public enum MsoShapeType
  {
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    msoShapeTypeMixed = -2,
    msoAutoShape = 1,
    msoCallout = 2,
    msoChart = 3,
    msoComment = 4,
    msoFreeform = 5,
    msoGroup = 6,
    msoEmbeddedOLEObject = 7,
    msoFormControl = 8,
    msoLine = 9,
    msoLinkedOLEObject = 10,
    msoLinkedPicture = 11,
    msoOLEControlObject = 12,
    msoPicture = 13,
    msoPlaceholder = 14,
    msoTextEffect = 15,
    msoMedia = 16,
    msoTextBox = 17,
    msoScriptAnchor = 18,
    msoTable = 19,
    msoCanvas = 20,
    msoDiagram = 21,
    msoInk = 22,
    msoInkComment = 23,
    msoSmartArt = 24,
    msoSlicer = 25,
    msoWebVideo = 26
  }
}
