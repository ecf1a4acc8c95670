/*
 * Declares an internal enum whose members take consecutive values with no explicit assignments.
 * Each member's number is its position in the list, so inserting a member renumbers every member
 * after it.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordDocumentEnum
	{
		/// <summary>
		/// Being first, NotSupport is 0, which is also what default(WordDocumentEnum) and
		/// unassigned fields of this type hold.
		/// </summary>
		NotSupport,
		PageFind,
		MailMergeFile,
		InSertMERGEFIELD,
		GetAllFieldCode,
		Find,
		InSertExcel,
		ParaTitleFind,
		ParaTitleOnlyFind,
		ParaTitleNotFont,
		FindTableOfContents,
		FindColumns,
		FindColumnsSpacing,
		FindColumnWidth,
		FindTableOfContentsColumns,
		FindFiles,
		CoverFindAllAndNot,
		FindSectionType,
		FindStyleName,
		FindHyperlinkAddress,
		FindFootnoteReference,
		FootnoteNumberStyle,
		FindTableOfContentsSectionNumber,
		IsStyleExist,
		FindTableOfContentsPageNumber,
		FindTableOfContentParagraphCount,
		GetAllHeaderFieldCode,
		GetAllHeaderInnerText,
		GetAllFooterFieldCode,
		GetAllFooterInnerText,
		DocumentTheme,
		SectionsCount,
		IsDocumentBuildingBlocksExist,
		ExistStyleFont,
		ExistStylePoints,
		ExistStyleAlignment,
		ExistStyleCharacterFirstIndent,
		StyleLockStylesPart,
		IsZipPathExist,
		EndNoteSectionNumber,
		FindTableOfFiguresFormat,
		FindTableOfContentAttr,
		TableOfContentsLevelAndPage,
		BackgroundForeColor,
		BackgroundTextureType,
		GradientStyle,
		PresetGradientType,
		GetHeaderFirstJustification,
		TotalPages,
		ProtectionType,
		ProtectedForForms,
		ExecuteUnprotect,
		HorizontalLineCount,
		HorizontalLineDesc,
		PageNumberAtMarginPosition,
		/// <summary>
		/// This member is numbered 55 here. WordShapeEnu has a member of the same name numbered 12,
		/// and the two enum types convert only by explicit cast.
		/// </summary>
		IsDocContainShapeOfMsoLine,
		CustomDocumentProperties,
		BuiltInDocumentProperties,
		DocContentControls,
		DocShapes,
		PackageProperties,
		SdtBlockAbstract,
		SdtBlockText,
		SdtAliasLst,
		FindFieldCodeCount,
		GetOfficeMath,
		TableOfContentsFieldData,
		IsTableOfContentsNew,
		TableOfContentsCustomAttr,
		LastSectionSymbol
	}
}
