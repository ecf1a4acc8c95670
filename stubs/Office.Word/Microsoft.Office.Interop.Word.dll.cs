// Stand-in for Microsoft.Office.Interop.Word (Word's interop types): plain classes with settable state, no COM.
using Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>The Word 2010 Templates collection is a group of Template objects that represent 
    /// attached templates, available templates, and global templates.</summary>
    [global::System.Runtime.InteropServices.Guid("000209A2-0000-0000-C000-000000000046")]
    public class Templates :
       global::System.Collections.IEnumerable
    {
        #region Properties

        /// <summary>Returns the number of object in the specified collection.</summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public int Count
        {
            // The count is read live from the host application, so it can change between reading
            // it and indexing if templates are attached or unloaded in between.
            get { return Items.Count; }
        }

        /// <summary>Returns a Template object that represents a document template that is attached or available to the current document. </summary>
        /// <param name="Index">The index number or name of the template to be returned </param>
        [global::System.Runtime.InteropServices.DispId(0)]
        public Template this[
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            // The index is marshaled as a VARIANT, so either a number or a template name can be
            // passed through the same indexer. Office collections count from 1, so an index of 0
            // is outside the range.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get { return Index is string ? Items.Find(t => t.Name == (string)Index) : Items[System.Convert.ToInt32(Index) - 1]; }
        }

        #endregion Properties

        #region Methods

        /// <summary>Loads any available building blocks used for the Buildings Blocks Organizer but not automatically loaded. </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        public void LoadBuildingBlocks() { }

        #endregion Methods

        /// <summary>Stand-in state: the templates held, in order.</summary>
        public global::System.Collections.Generic.List<Template> Items { get; } = new global::System.Collections.Generic.List<Template>();

        public global::System.Collections.IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>The TextColumn object represents a single text column in a multiple-column text layout. </summary>
    [global::System.Runtime.InteropServices.Guid("00020974-0000-0000-C000-000000000046")]
    public class TextColumn
    {
        #region Properties

        /// <summary>Returns or sets the width for an individual text column, in points. </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        public float Width
        {
            // The width is in points, at 72 points to the inch. A 2-inch column reads back as 144.
            get;
            // This setter is one-way [In]: the value is copied to the host and nothing is written
            // back to the caller.
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the amount of space after the specified element, in points. </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public float SpaceAfter
        {
            // This is in points, the same unit as Width. A quarter inch of gap after a column is
            // 18.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        #endregion Properties
    }

    /// <summary>The TextColumns collection represents all the text columns associated 
    /// with the TextFormat object in a multiple column text layout. </summary>
    [global::System.Runtime.InteropServices.Guid("00020973-0000-0000-C000-000000000046")]
    public class TextColumns :
       global::System.Collections.IEnumerable
    {
        #region Properties

        /// <summary>Returns the number of object in the specified collection.</summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public int Count
        {
            // This is the number of columns in the layout. The indexer below is 1-based, so the
            // last valid index equals this count.
            get { return Items.Count; }
        }

        /// <summary>Returns or sets whether all column widths and the spaces between 
        /// them are equal for the specified TextColumns collection. </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        public int EvenlySpaced
        {
            // The property is typed int rather than bool, so it carries an Office tri-state value.
            // Treat any nonzero value as "on" instead of comparing it with 1.
            get;
            // Pass a nonzero value to turn even spacing on. Writing a plain bool does not compile
            // against this int property.
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets whether a line is displayed between columns in a text layout. </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public int LineBetween
        {
            // Like EvenlySpaced, this is an int flag rather than a bool. Test it against zero
            // instead of against a particular "true" number.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>
        /// This is the column width in points, at 72 to the inch. It is a collection-level
        /// counterpart to TextColumn.Width.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public float Width
        {
            // The value is in points. 1.5 inches reads back as 108.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the amount of space between columns in a text layout. </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public float Spacing
        {
            // The gap between columns is in points. Half an inch is 36.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns a TextColumn object that represents a single text column in 
        /// a multiple-column text layout. </summary>
        /// <param name="Index">The index number of the column. </param>
        [global::System.Runtime.InteropServices.DispId(0)]
        public TextColumn this[
            [global::System.Runtime.InteropServices.In] int Index]
        {
            // The object comes back as a COM interface wrapper tied to the live document. Indices
            // run from 1 to Count.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get { return Items[System.Convert.ToInt32(Index) - 1]; }
        }

        #endregion Properties

        /// <summary>Stand-in state: the columns held, in order.</summary>
        public global::System.Collections.Generic.List<TextColumn> Items { get; } = new global::System.Collections.Generic.List<TextColumn>();

        public global::System.Collections.IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>The TextEffectFormat object represents the character formatting properties 
    /// for a TextEffectFormat object, which specifies text formatting. </summary>
    [global::System.Runtime.InteropServices.Guid("000209CF-0000-0000-C000-000000000046")]
    public class TextEffectFormat
    {
        #region Properties

        /// <summary>Returns or sets the font name for the specified TextEffectFormat collection. </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public string FontName
        {
            // The font name crosses the COM boundary as a BSTR and arrives as a new managed string
            // on each read.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The managed string is marshaled into a BSTR for the call. The host decides how an
            // unknown font name is handled.
            [param: global::System.Runtime.InteropServices.In,
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set;
        }

        /// <summary>Returns or sets a value that specifies the size (in points) of 
        /// the font for the specified TextEffectFormat object. </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        public float FontSize
        {
            // The font size is in points, so 12 means 12-point text.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets a String that represents the text for the specified 
        /// TextEffectFormat object. </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        public string Text
        {
            // The text is read as a BSTR, so each read makes a fresh copy of the current text.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is marshaled as a BSTR. Setting it replaces the text of the effect as a
            // whole.
            [param: global::System.Runtime.InteropServices.In,
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set;
        }

        #endregion Properties
    }

    /// <summary>The TextFrame object represents the text in a shape (either an AutoShape or a freeform drawing). </summary>
    [global::System.Runtime.InteropServices.Guid("000209B2-0000-0000-C000-000000000046")]
    public class TextFrame
    {
        #region Properties

        /// <summary>Returns or sets the bottom margin, in points, for the specified TextFrame object. </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        public float MarginBottom
        {
            // Margins are in points. A 0.1-inch inset is 7.2.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the left margin, in points, for the specified TextFrame collection. </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public float MarginLeft
        {
            // The left margin is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the right margin, in points, for the specified 
        /// TextFrame collection.</summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        public float MarginRight
        {
            // The right margin is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the top margin, in points, for the specified TextFrame collection. </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        public float MarginTop
        {
            // The top margin is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns a Range object that represents the object’s text. </summary>
        [global::System.Runtime.InteropServices.DispId(1001)]
        public Range TextRange
        {
            // Each read gives a new Range over the shape's text, as Word does: moving it
            // (SetRange, Find) leaves the shape's own range in place.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get { return textRange == null ? null : textRange.Duplicate; }
            set { textRange = value; }
        }

        private Range textRange;

        /// <summary>Returns true if the specified TextFrame collection contains text. </summary>
        [global::System.Runtime.InteropServices.DispId(5008)]
        public int HasText
        {
            // Despite the summary, the value is an int tri-state, not a bool. Check for nonzero
            // instead of equality with 1.
            get;
            set;
        }

        /// <summary>Returns or sets the vertical alignment for the specified TextFrame collection.</summary>
        [global::System.Runtime.InteropServices.DispId(5011)]
        public Microsoft.Office.Core.MsoVerticalAnchor VerticalAnchor
        {
            // This uses the shared Office Core enumeration, not a Word-specific one, so values
            // from that library are the ones to use.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the path format for text along a curve in a 
        /// TextFrame object. </summary>
        [global::System.Runtime.InteropServices.DispId(5013)]
        public Microsoft.Office.Core.MsoPathFormat PathFormat
        {
            // This is an Office Core enumeration value, shared with other Office applications.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets whether text in the specified TextFrame object is warped. </summary>
        [global::System.Runtime.InteropServices.DispId(5014)]
        public Microsoft.Office.Core.MsoWarpFormat WarpFormat
        {
            // This is an Office Core enumeration value describing the warp applied to the text.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        #endregion Properties
    }

    /// <summary>The ThreeDFormat object represents three-dimensional formatting for a shape. </summary>
    [global::System.Runtime.InteropServices.Guid("000209D0-0000-0000-C000-000000000046")]
    public class ThreeDFormat
    {
        #region Properties

        /// <summary>Returns or sets the depth of the shape extrusion, in points. </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        public float Depth
        {
            // The extrusion depth is in points. An extrusion of one inch is 72.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns a ColorFormat object that represents the extrusion color 
        /// for a three-dimensional body. </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        public ColorFormat ExtrusionColor
        {
            // This property is read-only. To change the color, set members on the returned
            // ColorFormat instead of replacing it.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>Returns or sets the surface material for a three-dimensional shape.</summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        public Microsoft.Office.Core.MsoPresetMaterial PresetMaterial
        {
            // This is an Office Core preset value for the surface material.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the beveling effect to use for the top of the specified 
        /// shape.</summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        public Microsoft.Office.Core.MsoBevelType BevelTopType
        {
            // This is an Office Core bevel value. The inset and depth below shape the top bevel.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the inset of the upper bevel for a shape, in points. </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        public float BevelTopInset
        {
            // The inset is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the depth of the bevel on the upper bevel for a shape, 
        /// in points. </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        public float BevelTopDepth
        {
            // The depth is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the beveling effect to use for the bottom of the specified shape. </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        public Microsoft.Office.Core.MsoBevelType BevelBottomType
        {
            // This is an Office Core bevel value for the bottom face. It is paired with the bottom
            // inset and depth below.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the size of the inset of the lower bevel for a shape,
        /// in points. </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        public float BevelBottomInset
        {
            // The inset is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the depth of the bevel on the lower bevel for a shape, 
        /// in points. </summary>
        [global::System.Runtime.InteropServices.DispId(119)]
        public float BevelBottomDepth
        {
            // The depth is in points, at 72 to the inch.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns or sets the width of the three-dimensional contour for a 
        /// shape’s top and bottom bevel, in points. </summary>
        [global::System.Runtime.InteropServices.DispId(122)]
        public float ContourWidth
        {
            // The contour width is in points and applies to both the top and the bottom bevel.
            get;
            [param: global::System.Runtime.InteropServices.In]set;
        }

        /// <summary>Returns a ColorFormat object that represents the contour color for 
        /// a shape’s top and bottom bevel. </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        public ColorFormat ContourColor
        {
            // This property is read-only. Adjust the contour color through the returned
            // ColorFormat.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            set;
        }

        #endregion Properties
    }

    /// <summary>The View object represents the current or stored view (normal view, 
    /// page layout view, outline view, and so on) of the parent Document object. </summary>
    [global::System.Reflection.DefaultMember("Type")]
    [global::System.Runtime.InteropServices.Guid("000209A5-0000-0000-C000-000000000046")]
    public class View
    {
        #region Properties

        /// <summary>Returns a Zoom object that represents the current zoom settings. </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        public Zoom Zoom
        {
            // This is a live Zoom object for this view. Changes made through it take effect on the
            // displayed document.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            set;
        }

        /// <summary>Returns a Reviewers collection, representing the collection of 
        /// Reviewer objects in the specified view. </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        public Reviewers Reviewers
        {
            // The returned collection is a COM interface bound to this view. It is not a snapshot.
            [return:
                global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            set;
        }

        #endregion Properties
    }

    /// <summary>Specifies the alignment of text.</summary>
    [global::System.Runtime.InteropServices.Guid("D1F7D404-FE34-32EA-8235-0FB8CAA2E73B")]
    public enum WdBaselineAlignment
    {
        /// <summary>Align text to top.</summary>
        wdBaselineAlignTop = 0,

        /// <summary>Align text to center.</summary>
        wdBaselineAlignCenter = 1,

        /// <summary>Align text to baseline.</summary>
        wdBaselineAlignBaseline = 2,

        /// <summary>Align text to FarEast50.</summary>
        wdBaselineAlignFarEast50 = 3,

        /// <summary>Align text to auto.</summary>
        wdBaselineAlignAuto = 4,
    }

    /// <summary>Specifies how text is aligned vertically in table cells.</summary>
    [global::System.Runtime.InteropServices.Guid("3A818B51-713A-3E63-91A4-287C06E75F3C")]
    public enum WdCellVerticalAlignment
    {
        /// <summary>Align text with top of cell. </summary>
        wdCellAlignVerticalTop = 0,

        /// <summary>Align text with center of cell. </summary>
        wdCellAlignVerticalCenter = 1,

        /// <summary>Align text with bottom of cell. </summary>
        wdCellAlignVerticalBottom = 3,
    }

    /// <summary>Specifies the highlight color for the specified range or style.</summary>
    [global::System.Runtime.InteropServices.Guid("B1F5A6AB-437D-319F-8B38-0E087D112FEA")]
    public enum WdColorIndex
    {
        /// <summary>Automatic highlight color (usually black). </summary>
        wdAuto = 0,

        /// <summary>Black highlight color. </summary>
        wdBlack = 1,

        /// <summary>Blue highlight color. </summary>
        wdBlue = 2,

        /// <summary>Bright green highlight color. </summary>
        wdBrightGreen = 4,

        /// <summary>Turquoise highlight color. </summary>
        wdTurquoise = 3,

        /// <summary>Dark blue highlight color. </summary>
        wdDarkBlue = 9,

        /// <summary>Green highlight color. </summary>
        wdGreen = 11,

        /// <summary>Dark red highlight color. </summary>
        wdDarkRed = 13,

        /// <summary>Dark yellow highlight color. </summary>
        wdDarkYellow = 14,

        /// <summary>Gray-25 highlight color. </summary>
        wdGray25 = 16,

        /// <summary>Gray-50 highlight color. </summary>
        wdGray50 = 15,

        /// <summary>Pink highlight color. </summary>
        wdPink = 5,

        /// <summary>No highlight. </summary>
        wdNoHighlight = 0,

        /// <summary>Red highlight color. </summary>
        wdRed = 6,

        /// <summary>Teal highlight color. </summary>
        wdTeal = 10,

        /// <summary>Violet highlight color. </summary>
        wdViolet = 12,

        /// <summary>White highlight color. </summary>
        wdWhite = 8,

        /// <summary>Yellow highlight color. </summary>
        wdYellow = 7,

        /// <summary>Highlighted by author. </summary>
        wdByAuthor = -1,
    }

    /// <summary>Specifies the type of content control.</summary>
    [global::System.Runtime.InteropServices.Guid("D837E0A6-EB0E-3F7F-B8BE-9C0F05401CCD")]
    public enum WdContentControlType
    {
        /// <summary>Rich text content control.
        /// </summary>
        wdContentControlRichText = 0,

        /// <summary>Plain text content control.
        /// </summary>
        wdContentControlText = 1,

        /// <summary>Picture content control.
        /// </summary>
        wdContentControlPicture = 2,

        /// <summary>Combobox content control.
        /// </summary>
        wdContentControlComboBox = 3,

        /// <summary>Dropdown list content control.
        /// </summary>
        wdContentControlDropdownList = 4,

        /// <summary>Building blocks gallery content control.
        /// </summary>
        wdContentControlBuildingBlockGallery = 5,

        /// <summary>Date content control.
        /// </summary>
        wdContentControlDate = 6,

        /// <summary>Group content control.
        /// </summary>
        wdContentControlGroup = 7,

        /// <summary>Checkbox group content control.
        /// </summary>
        wdContentControlCheckBox = 8,

        /// <summary>Repeating section content control, used for inserting more sections.
        /// </summary>
        wdContentControlRepeatingSection = 9,
    }

    /// <summary>Specifies the page size and orientation for custom labels.</summary>
    [global::System.Runtime.InteropServices.Guid("B116B479-488C-3D69-BFBE-A64DD14F3BB9")]
    public enum WdCustomLabelPageSize
    {
        /// <summary>US Letter, portrait mode. </summary>
        wdCustomLabelLetter = 0,

        /// <summary>US Letter, landscape mode. </summary>
        wdCustomLabelLetterLS = 1,

        /// <summary>A4, portrait mode. </summary>
        wdCustomLabelA4 = 2,

        /// <summary>A4, landscape mode. </summary>
        wdCustomLabelA4LS = 3,

        /// <summary>A5, portrait mode. </summary>
        wdCustomLabelA5 = 4,

        /// <summary>A5, landscape mode. </summary>
        wdCustomLabelA5LS = 5,

        /// <summary>B5, portrait mode. </summary>
        wdCustomLabelB5 = 6,

        /// <summary>Mini format, or 4.1826 inches x 3.54 inches. </summary>
        wdCustomLabelMini = 7,

        /// <summary>Fanfold, or 14.875 inches x 11 inches. </summary>
        wdCustomLabelFanfold = 8,

        /// <summary>Vertical half sheet, portrait mode. </summary>
        wdCustomLabelVertHalfSheet = 9,

        /// <summary>Vertical half sheet, landscape mode. </summary>
        wdCustomLabelVertHalfSheetLS = 10,

        /// <summary>Japanese Industry Standard (JIS) B6, portrait mode. </summary>
        wdCustomLabelHigaki = 11,

        /// <summary>JIS B6, lanscape mode. </summary>
        wdCustomLabelHigakiLS = 12,

        /// <summary>Not supported for Word documents. </summary>
        wdCustomLabelB4JIS = 13,
    }

    /// <summary>Specifies where a selection can be dropped. </summary>
    [global::System.Runtime.InteropServices.Guid("B7E0677C-2BE6-3C25-8F71-A38E34A4E8BA")]
    public enum WdDropPosition
    {
        /// <summary>The selection cannot be dropped at the current location.</summary>
        wdDropNone = 0,

        /// <summary>The selection can be dropped at the current location. The dragged text is inserted at this location.</summary>
        wdDropNormal = 1,

        /// <summary>The selection can be dropped in the margin adjacent to the selected text. When the mouse button is released, the beginning of the selected text aligns itself with the current position of the dragged text.</summary>
        wdDropMargin = 2,
    }

    /// <summary>Specifies where the endnote appears in the document.</summary>
    [global::System.Runtime.InteropServices.Guid("183804E4-7307-32E8-8D48-2493383DC46D")]
    public enum WdEndnoteLocation
    {
        /// <summary>Endnotes at end of section. </summary>
        wdEndOfSection = 0,

        /// <summary>Endnotes at end of document. </summary>
        wdEndOfDocument = 1,
    }

    /// <summary>Specifies where the footnote appears on the document page.</summary>
    [global::System.Runtime.InteropServices.Guid("7F3F2ED2-0B48-3FA1-8072-2F9923016ADF")]
    public enum WdFootnoteLocation
    {
        /// <summary>Footnotes at the bottom of the page.</summary>
        wdBottomOfPage = 0,

        /// <summary>Footnotes beneath text.</summary>
        wdBeneathText = 1,
    }

    /// <summary>Specifies the location you want to move the insertion point to.</summary>
    [global::System.Runtime.InteropServices.Guid("A1D2A478-67C7-3491-9E7E-64C6E8D43738")]
    public enum WdGoToDirection
    {
        /// <summary>Gets the first item. Using wdGoToFirst and the Next property doesn't set the Name property to "First."  </summary>
        wdGoToFirst = 1,

        /// <summary>Gets the last item. Using wdGoToLast and the Next property doesn't set the Name property to "Last."</summary>
        wdGoToLast = -1,

        /// <summary>Gets the next item. To go to the next story, use Range.Next.</summary>
        wdGoToNext = 2,

        /// <summary>Alias for wdGoToNext.</summary>
        wdGoToRelative = 2,

        /// <summary>Gets the previous item. To move to the previous story, use Range.Previous.</summary>
        wdGoToPrevious = 3,

        /// <summary>Gets the specified item as an absolute number. Equivalent to wdGoToFirst.</summary>
        wdGoToAbsolute = 1,
    }

    /// <summary>Specifies the position of the gutter.</summary>
    [global::System.Runtime.InteropServices.Guid("28B55FC9-4A35-3F42-99FA-923EC633B8F1")]
    public enum WdGutterStyle
    {
        /// <summary>Place the gutter on the left side of the paper. </summary>
        wdGutterPosLeft = 0,

        /// <summary>Place the gutter on the top of the paper. </summary>
        wdGutterPosTop = 1,

        /// <summary>Place the gutter on the right side of the paper. </summary>
        wdGutterPosRight = 2,
    }

    /// <summary>Specifies the type of header or footer.</summary>
    [global::System.Runtime.InteropServices.Guid("98E477B0-5AC3-3A32-8B67-108CCA2440E2")]
    public enum WdHeaderFooterIndex
    {
        /// <summary>Primary header or footer. </summary>
        wdHeaderFooterPrimary = 1,

        /// <summary>First page header or footer. </summary>
        wdHeaderFooterFirstPage = 2,

        /// <summary>Even pages header or footer. </summary>
        wdHeaderFooterEvenPages = 3,
    }

    /// <summary>Specifies what kind of separator to use between groups of entries.</summary>
    [global::System.Runtime.InteropServices.Guid("9B5F3357-A13F-3EE2-8123-33E385D2FD51")]
    public enum WdHeadingSeparator
    {
        /// <summary>No separator. </summary>
        wdHeadingSeparatorNone = 0,

        /// <summary>Blank line. </summary>
        wdHeadingSeparatorBlankLine = 1,

        /// <summary>Letter as separator. </summary>
        wdHeadingSeparatorLetter = 2,

        /// <summary>Lowercase letter as separator. </summary>
        wdHeadingSeparatorLetterLow = 3,

        /// <summary>Full-width letter as separator. </summary>
        wdHeadingSeparatorLetterFull = 4,
    }

    /// <summary>Specifies the horizontal alignment for lines in HTML documents.</summary>
    [global::System.Runtime.InteropServices.Guid("6CF7A114-A67B-3B17-AE17-03564598740D")]
    public enum WdHorizontalLineAlignment
    {
        /// <summary>Line aligned left.</summary>
        wdHorizontalLineAlignLeft = 0,

        /// <summary>Line aligned center.</summary>
        wdHorizontalLineAlignCenter = 1,

        /// <summary>Line aligned right.</summary>
        wdHorizontalLineAlignRight = 2,
    }

    /// <summary>Specifies the way to sort indexes and entries.</summary>
    [global::System.Runtime.InteropServices.Guid("30F5093A-00F9-3458-981B-0B1993B64BBB")]
    public enum WdIndexSortBy
    {
        /// <summary>Sort by the number of strokes.</summary>
        wdIndexSortByStroke = 0,

        /// <summary>Sort by the sound of the syllables.</summary>
        wdIndexSortBySyllable = 1,
    }

    /// <summary>Specifies the formatting of indexes.</summary>
    [global::System.Runtime.InteropServices.Guid("80954786-7FCB-3BFD-9F88-94F39D2C7385")]
    public enum WdIndexType
    {
        /// <summary>Indented.</summary>
        wdIndexIndent = 0,

        /// <summary>Run-in. Subsequent lines of an indented index entry turn at the left margin.</summary>
        wdIndexRunin = 1,
    }
}
