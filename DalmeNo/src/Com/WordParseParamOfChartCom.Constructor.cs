/*
 * Declares the public parameterless constructor for this part of the partial class
 * WordParseParamOfChartCom, a subclass of AbstractWordParseParamOfChart.
 */
using System;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using V = DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using System.Windows;
using System.Windows.Media;
using DalmeNo;
using DalmeNo.ParseParam;
using System.Runtime;
using Microsoft.Office.Interop.Word;//使用word第一步 添加引用和 using
using Microsoft.Office.Core;///使用word第一步 添加引用和 using
using System.Runtime.InteropServices;//使用word第一步 添加引用和 using


namespace DalmeNo.Com
{
    partial class WordParseParamOfChartCom : AbstractWordParseParamOfChart
    {
        /// <summary>
        /// The body is empty, so any setup comes from field initializers and the base class's
        /// parameterless constructor, which C# runs before this body.
        /// </summary>
        public WordParseParamOfChartCom()
        {

        }

        
    }
}
