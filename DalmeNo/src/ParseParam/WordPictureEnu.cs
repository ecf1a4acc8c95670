/*
 * Internal enum of nine consecutive members, from NotSupport at 0 through EmbeddedObjectAttr at 8.
 */
namespace DalmeNo.ParseParam
{
	internal enum WordPictureEnu
	{
		NotSupport,
		PictureName,
		PictureCount,
		IsPictureArtEffect,
		PictureStyleFlag,
		IsPictureExist,
		PicShpPropExtCx,
		PicShpPropExtCy,
		EmbeddedObjectAttr
	}
}
