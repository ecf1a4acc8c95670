// Stand-in for Office core (office.dll) objects the graders use: plain classes with settable state and
// collections, no COM. Collections count from 1 as in Office.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
	/// <summary>An Office collection: the items held, 1-based indexing, enumeration.</summary>
	public class OfficeCollection<T> : _IMsoDispObj, IEnumerable
	{
		public List<T> Items { get; } = new List<T>();

		public int Count { get { return Items.Count; } }

		public T this[int Index] { get { return Items[Index - 1]; } }

		public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
	}

	public class SmartArt : _IMsoDispObj
	{
		public SmartArtNodes Nodes { get; set; } = new SmartArtNodes();
		public SmartArtNodes AllNodes { get; set; } = new SmartArtNodes();
	}

	public class SmartArtNode : _IMsoDispObj
	{
		public SmartArtNodes Nodes { get; set; } = new SmartArtNodes();
		public ShapeRange Shapes { get; set; } = new ShapeRange();
		public TextFrame2 TextFrame2 { get; set; } = new TextFrame2();
		public int Level { get; set; }
	}

	public class SmartArtNodes : OfficeCollection<SmartArtNode>
	{
	}

	public class ShapeRange : _IMsoDispObj
	{
		public string Name { get; set; }
		public MsoAutoShapeType AutoShapeType { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public FillFormat Fill { get; set; } = new FillFormat();
		public LineFormat Line { get; set; } = new LineFormat();
		public ShadowFormat Shadow { get; set; } = new ShadowFormat();
		public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();
	}

	public class TextFrame2 : _IMsoDispObj
	{
		public TextRange2 TextRange { get; set; } = new TextRange2();
		public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();
	}

	public class TextRange2 : _IMsoDispObj
	{
		public string Text { get; set; }
		public Font2 Font { get; set; } = new Font2();

	    public ParagraphFormat2 ParagraphFormat { get; set; } = new ParagraphFormat2();
	}

	public class ThreeDFormat : _IMsoDispObj
	{
		public float Depth { get; set; }
		public MsoPresetMaterial PresetMaterial { get; set; }
		public MsoBevelType BevelTopType { get; set; }
		public float BevelTopInset { get; set; }
		public float BevelTopDepth { get; set; }
		public MsoBevelType BevelBottomType { get; set; }
		public float BevelBottomInset { get; set; }
		public float BevelBottomDepth { get; set; }
		public float ContourWidth { get; set; }
		public ColorFormat ContourColor { get; set; } = new ColorFormat();
	}

	public class PictureEffect : _IMsoDispObj
	{
		public PictureEffectType Type { get; set; }
		public EffectParameters EffectParameters { get; set; } = new EffectParameters();
	}

	public enum MsoPictureColorType
	{
		msoPictureColorTypeMixed = -2,
		msoPictureAutomatic = 1,
		msoPictureGrayscale = 2,
		msoPictureBlackAndWhite = 3,
		msoPictureWatermark = 4
	}
}

namespace Microsoft.Office.Core
{
	public class ParagraphFormat2 : _IMsoDispObj
	{
		public MsoParagraphAlignment Alignment { get; set; }
	}

	public enum MsoParagraphAlignment
	{
		msoAlignMixed = -2,
		msoAlignLeft = 1,
		msoAlignCenter = 2,
		msoAlignRight = 3,
		msoAlignJustify = 4,
		msoAlignDistribute = 5,
		msoAlignThaiDistribute = 6,
		msoAlignJustifyLow = 7
	}
}
