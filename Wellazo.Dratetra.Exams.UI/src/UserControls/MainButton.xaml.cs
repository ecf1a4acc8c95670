/*
 * A Button subclass with five extra dependency properties: a usable flag, a text label, image URIs
 * for the chosen and unchosen states, and a chosen flag. Each property is marked with
 * DependencyPropertyAttribute and reads or writes its value through DependencyObjectHelper, using
 * the property's name as a string. The static constructor calls RegisterDependencyProperties for
 * MainButton, and the language runs it before the first instance is built or any static member is
 * used.
 */
using System.Windows;
using System.Windows.Controls;
using Wellazo.Wpf.Attributes;
using Wellazo.Wpf;
using System.Windows.Markup;
using System;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// MainButton.xaml 的交互逻辑
    /// </summary>
    public partial class MainButton : Button
    {

        #region 依赖属性

        /// <summary>
        /// 是否可以使用
        /// </summary>
        [DependencyProperty]
        public bool CanUse
        {
            // The name string is the only link between this wrapper and the stored value, so it
            // has to match the property name. The value is unboxed to bool.
            get { return (Boolean)DependencyObjectHelper.GetValue(this, "CanUse", null); }
            set { DependencyObjectHelper.SetValue(this, "CanUse", value, null); }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [DependencyProperty]
        public string Text
        {
            get { return DependencyObjectHelper.GetValue(this, "Text", null) as string; }
            set { DependencyObjectHelper.SetValue(this, "Text", value, null); }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        [DependencyProperty]
        public Uri ChoiceImageSource
        {
            // Uri values are read back with an as cast, so a stored value of any other type reads
            // as null.
            get { return DependencyObjectHelper.GetValue(this, "ChoiceImageSource", null) as Uri; }
            set { DependencyObjectHelper.SetValue(this, "ChoiceImageSource", value, null); }
        }


        /// <summary>
        /// 取消选中时图片路径
        /// </summary>
        [DependencyProperty]
        public Uri UnChoiceImageSource
        {
            get { return DependencyObjectHelper.GetValue(this, "UnChoiceImageSource", null) as Uri; }
            set { DependencyObjectHelper.SetValue(this, "UnChoiceImageSource", value, null); }
        }

        /// <summary>
        /// 是否选择
        /// </summary>
        [DependencyProperty]
        public bool IsChoiced
        {
            get { return (Boolean)DependencyObjectHelper.GetValue(this, "IsChoiced", null); }
            set { DependencyObjectHelper.SetValue(this, "IsChoiced", value, null); }
        }
        #endregion
        static MainButton()
        {
            DependencyPropertyAttribute.RegisterDependencyProperties<MainButton>();
        }
        public MainButton()
        {
            InitializeComponent();
        }
    }
}
