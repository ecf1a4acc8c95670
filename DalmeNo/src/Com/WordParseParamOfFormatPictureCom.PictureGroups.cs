/*
 * Decides whether a Word shape is a group made up only of pictures, returning false on any COM
 * error during the check.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using MsoCore = Microsoft.Office.Core;

using DalmeNo.ParseParam;

namespace DalmeNo.Com
{
    internal partial class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {
        private bool IsGroupPic(Word.Shape s)
        {
            bool result = false;

            if (s.Type == MsoCore.MsoShapeType.msoGroup)
            {
                // Starts as true and is cleared by the first non-picture item, so a group with no
                // items counts as a picture group.
                result = true;

                try
                {
                    foreach (dynamic shape in s.GroupItems)
                    {
                        // Each item is late-bound, so its Type is cast before comparing.
                        if ((MsoCore.MsoShapeType)shape.Type != MsoCore.MsoShapeType.msoPicture)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                catch
                {
                    // An exception while reading the group items means the shape is not a picture
                    // group.
                    result = false;
                }
            }
            return result;
        }
    }
}
