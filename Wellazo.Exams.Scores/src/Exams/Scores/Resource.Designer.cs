namespace Wellazo.Exams.Scores {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Wellazo.Exams.Scores.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型的资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 目录不存在 的本地化字符串。
        /// </summary>
        public static string DirectionaryNotExists {
            get {
                return ResourceManager.GetString("DirectionaryNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 评分块起始块必须闭合 的本地化字符串。
        /// </summary>
        public static string InValidBeginTag {
            get {
                return ResourceManager.GetString("InValidBeginTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 评分块结束块必须闭合 的本地化字符串。
        /// </summary>
        public static string InValidEndTag {
            get {
                return ResourceManager.GetString("InValidEndTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不存在的规则 的本地化字符串。
        /// </summary>
        public static string NotExistRule {
            get {
                return ResourceManager.GetString("NotExistRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有发现有效规则文本 的本地化字符串。
        /// </summary>
        public static string NotFoundRuleText {
            get {
                return ResourceManager.GetString("NotFoundRuleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 忽略兄弟规则 的本地化字符串。
        /// </summary>
        public static string SkipBrotherRule {
            get {
                return ResourceManager.GetString("SkipBrotherRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 目标文件不存在 的本地化字符串。
        /// </summary>
        public static string TargetFileNotExist {
            get {
                return ResourceManager.GetString("TargetFileNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 没有任何有效的规则可供评分 的本地化字符串。
        /// </summary>
        public static string ZeroRule {
            get {
                return ResourceManager.GetString("ZeroRule", resourceCulture);
            }
        }
    }
}
