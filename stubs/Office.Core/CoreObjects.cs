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
		public SmartArtLayout Layout { get; set; } = new SmartArtLayout();
		public SmartArtQuickStyle QuickStyle { get; set; } = new SmartArtQuickStyle();
		public SmartArtColor Color { get; set; } = new SmartArtColor();
	}

	public class SmartArtLayout : _IMsoDispObj
	{
		public string Name { get; set; }
	}

	public class SmartArtQuickStyle : _IMsoDispObj
	{
		public string Name { get; set; }
	}

	public class SmartArtColor : _IMsoDispObj
	{
		public string Name { get; set; }
	}

	public class SmartArtNode : _IMsoDispObj
	{
		public MsoSmartArtNodeType Type { get; set; }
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
		public MsoShapeStyleIndex ShapeStyle { get; set; }
		public TextFrame2 TextFrame2 { get; set; } = new TextFrame2();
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
		public MsoTriState HasText { get; set; }
		public MsoVerticalAnchor VerticalAnchor { get; set; }
		public MsoTextOrientation Orientation { get; set; }
		public TextColumn2 Column { get; set; } = new TextColumn2();
		public MsoPresetTextEffect WordArtFormat { get; set; }
		public TextRange2 TextRange { get; set; } = new TextRange2();
		public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();
		public MsoPathFormat PathFormat { get; set; }
		public MsoTriState WordWrap { get; set; }
		public MsoWarpFormat WarpFormat { get; set; }
	}

	public class TextRange2 : _IMsoDispObj
	{
		/// <summary>The first run holding FindWhat (ordinal), or null; it carries this range's font and paragraph format.</summary>
		public TextRange2 Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
		{
			if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(FindWhat) || Text.IndexOf(FindWhat, System.StringComparison.Ordinal) < 0)
			{
				return null;
			}
			return new TextRange2 { Text = FindWhat, Font = Font, ParagraphFormat = ParagraphFormat };
		}

		public string Text { get; set; }
		public Font2 Font { get; set; } = new Font2();

	    public ParagraphFormat2 ParagraphFormat { get; set; } = new ParagraphFormat2();
	}

	public class ThreeDFormat : _IMsoDispObj
	{
		public ColorFormat ExtrusionColor { get; set; } = new ColorFormat();
		public MsoPresetCamera PresetCamera { get; set; }
		public MsoPresetThreeDFormat PresetThreeDFormat { get; set; }
		public float RotationX { get; set; }
		public float RotationY { get; set; }
		public float RotationZ { get; set; }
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
		public float LeftIndent { get; set; }
		public float FirstLineIndent { get; set; }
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

namespace Microsoft.Office.Core
{
	/// <summary>A built-in or custom document property.</summary>
	public class DocumentProperty : _IMsoDispObj
	{
		public string Name { get; set; }
		public object Value { get; set; }
		public MsoDocProperties Type { get; set; }
	}

	public class DocumentProperties : OfficeCollection<DocumentProperty>
	{
	}

	public enum MsoDocProperties
	{
		msoPropertyTypeNumber = 1,
		msoPropertyTypeBoolean = 2,
		msoPropertyTypeDate = 3,
		msoPropertyTypeString = 4,
		msoPropertyTypeFloat = 5
	}
}
