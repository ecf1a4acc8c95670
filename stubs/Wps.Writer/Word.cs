// Stand-in for the WPS Writer interop types of MinoNex's own fragment (the "Word" namespace WPS exposes):
// plain classes with settable state, no COM. The rest of the object model is in WordObjects.cs.
namespace Word
{
  using Office;
  using System;
  using System.Collections;
  using System.Collections.Generic;

  /// <summary>
  /// A border line; Visible is its default member.
  /// </summary>
  public class Border
  {
    public bool Visible { get; set; }
  }

  public class Cells : IEnumerable
  {
    public List<Cell> Items { get; } = new List<Cell>();

    public int Count { get { return Items.Count; } }

    /// <summary>
    /// Word collections are 1-based, so index 1 is the first cell.
    /// </summary>
    public Cell this[int Index] { get { return Items[Index - 1]; } }

    public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
  }

  public class Characters : IEnumerable
  {
    public List<Range> Items { get; } = new List<Range>();

    public int Count { get { return Items.Count; } }

    public Range this[int Index] { get { return Items[Index - 1]; } }

    public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
  }

  /// <summary>
  /// Range is the default member, so the cell's text range is what a late-bound default read
  /// returns.
  /// </summary>
  public class Cell
  {
    public Range Range { get; set; } = new Range();

    /// <summary>
    /// Width and Height are in points. Callers convert them with PointsToCm_Mm_Inch before
    /// comparing.
    /// </summary>
    public float Width { get; set; }

    public float Height { get; set; }

    /// <summary>
    /// ToString on this value gives the enum member name when defined, otherwise the number.
    /// </summary>
    public WdCellVerticalAlignment VerticalAlignment { get; set; }

    public Shading Shading { get; set; } = new Shading();
  }

  public class CanvasShapes : IEnumerable
  {
    public List<Shape> Items { get; } = new List<Shape>();

    public int Count { get { return Items.Count; } }

    /// <summary>
    /// The index is either a position (from 1) or a name.
    /// </summary>
    public Shape this[object Index]
    {
      get { return Index is string ? Items.Find(s => s.Name == (string)Index) : Items[Convert.ToInt32(Index) - 1]; }
    }

    public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
  }
}
