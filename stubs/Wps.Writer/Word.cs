namespace Word
{
  using Office;
  using System;
  using System.Collections;
  using System.Diagnostics.CodeAnalysis;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary>
  /// These are embedded interop interfaces. The GUIDs and DispIds must match the Word type library,
  /// or calls bind to the wrong member.
  /// </summary>
  [Guid("0002093B-0000-0000-C000-000000000046"), ComImport, TypeIdentifier, DefaultMember("Visible")]
  public interface Border
  {
    [DispId(0)]
    bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] set; }
  }

  [Guid("0002094A-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
  public interface Cells : IEnumerable
  {
    [DispId(2)]
    int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

    /// <summary>
    /// Word collections are 1-based, so index 1 is the first cell.
    /// </summary>
    [DispId(0)]
    Cell this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
    get; }
  }

  [TypeIdentifier, ComImport, Guid("0002095D-0000-0000-C000-000000000046")]
  public interface Characters : IEnumerable
  {
    [DispId(2)]
    int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

    [DispId(0)]
    Range this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)]
    get; }
  }

  /// <summary>
  /// Range is the default member with DispId 0, so the cell's text range is what a late-bound
  /// default read returns.
  /// </summary>
  [TypeIdentifier, ComImport, DefaultMember("Range"), Guid("0002094E-0000-0000-C000-000000000046")]
  public interface Cell
  {
    [DispId(0)]
    Range Range { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
    get; }

    /// <summary>
    /// Width and Height are in points. Callers convert them with PointsToCm_Mm_Inch before
    /// comparing.
    /// </summary>
    [DispId(6)]
    float Width { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

    [DispId(7)]
    float Height { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    /// <summary>
    /// ToString on this value gives the enum member name when defined, otherwise the number.
    /// </summary>
    [DispId(0x458)]
    WdCellVerticalAlignment VerticalAlignment { [DispId(0x458), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x458)] [param: In] set; }

    [DispId(0x69)]
    Shading Shading { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  [ComImport, Guid("396F9073-F9FD-11D3-8EA0-0050049A1A01"), TypeIdentifier]
  public interface CanvasShapes : IEnumerable
  {
    [DispId(2)]
    int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The index is passed as a VARIANT, so either a position or a name can be supplied.
    /// </summary>
    [DispId(0)]
    Shape this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)]
    get; }
  }
}
