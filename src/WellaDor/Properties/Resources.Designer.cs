namespace WellaDor.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WellaDor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap Btn_Close
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Btn_CloseB
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_CloseB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Btn_Max
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_Max", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Btn_MaxB
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_MaxB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Btn_Min
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_Min", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Btn_MinB
        {
            get
            {
                object obj = ResourceManager.GetObject("Btn_MinB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ByeIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("byby", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DefaultIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("f", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap FxIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("fx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap IisIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("IISa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 全选反选正常
        {
            get
            {
                object obj = ResourceManager.GetObject("全选反选正常", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 全选反选鼠标
        {
            get
            {
                object obj = ResourceManager.GetObject("全选反选鼠标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 其他设置
        {
            get
            {
                object obj = ResourceManager.GetObject("其他设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 其他设置1
        {
            get
            {
                object obj = ResourceManager.GetObject("其他设置1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 其他设置2
        {
            get
            {
                object obj = ResourceManager.GetObject("其他设置2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 其他设置B
        {
            get
            {
                object obj = ResourceManager.GetObject("其他设置B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单个添加A
        {
            get
            {
                object obj = ResourceManager.GetObject("单个添加A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单个添加B
        {
            get
            {
                object obj = ResourceManager.GetObject("单个添加B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单个添加C
        {
            get
            {
                object obj = ResourceManager.GetObject("单个添加C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 反选A
        {
            get
            {
                object obj = ResourceManager.GetObject("反选A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 反选B
        {
            get
            {
                object obj = ResourceManager.GetObject("反选B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 名称
        {
            get
            {
                object obj = ResourceManager.GetObject("名称", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 定时设置1
        {
            get
            {
                object obj = ResourceManager.GetObject("定时设置1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 定时设置B
        {
            get
            {
                object obj = ResourceManager.GetObject("定时设置B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 密码
        {
            get
            {
                object obj = ResourceManager.GetObject("密码", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导入A
        {
            get
            {
                object obj = ResourceManager.GetObject("导入A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导入B
        {
            get
            {
                object obj = ResourceManager.GetObject("导入B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导入C
        {
            get
            {
                object obj = ResourceManager.GetObject("导入C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导入删除A
        {
            get
            {
                object obj = ResourceManager.GetObject("导入删除A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导入删除B
        {
            get
            {
                object obj = ResourceManager.GetObject("导入删除B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出
        {
            get
            {
                object obj = ResourceManager.GetObject("导出", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出A
        {
            get
            {
                object obj = ResourceManager.GetObject("导出A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出B
        {
            get
            {
                object obj = ResourceManager.GetObject("导出B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出正常
        {
            get
            {
                object obj = ResourceManager.GetObject("导出正常", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出鼠标
        {
            get
            {
                object obj = ResourceManager.GetObject("导出鼠标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 彻底退出A
        {
            get
            {
                object obj = ResourceManager.GetObject("彻底退出A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 彻底退出B1
        {
            get
            {
                object obj = ResourceManager.GetObject("彻底退出B1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 打开iis正常
        {
            get
            {
                object obj = ResourceManager.GetObject("打开iis正常", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 打开iis鼠标
        {
            get
            {
                object obj = ResourceManager.GetObject("打开iis鼠标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 批量添加A
        {
            get
            {
                object obj = ResourceManager.GetObject("批量添加A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 批量添加B
        {
            get
            {
                object obj = ResourceManager.GetObject("批量添加B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 批量添加C
        {
            get
            {
                object obj = ResourceManager.GetObject("批量添加C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 搜索A
        {
            get
            {
                object obj = ResourceManager.GetObject("搜索A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 搜索B
        {
            get
            {
                object obj = ResourceManager.GetObject("搜索B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 新iis7网站管理
        {
            get
            {
                object obj = ResourceManager.GetObject("新iis7网站管理", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 添加
        {
            get
            {
                object obj = ResourceManager.GetObject("添加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 添加删除鼠标
        {
            get
            {
                object obj = ResourceManager.GetObject("添加删除鼠标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 添加删除鼠标A
        {
            get
            {
                object obj = ResourceManager.GetObject("添加删除鼠标A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 添加删除鼠标B
        {
            get
            {
                object obj = ResourceManager.GetObject("添加删除鼠标B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户
        {
            get
            {
                object obj = ResourceManager.GetObject("用户", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户_Head
        {
            get
            {
                object obj = ResourceManager.GetObject("用户_Head", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户1
        {
            get
            {
                object obj = ResourceManager.GetObject("用户1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户B
        {
            get
            {
                object obj = ResourceManager.GetObject("用户B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户名
        {
            get
            {
                object obj = ResourceManager.GetObject("用户名", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户登录
        {
            get
            {
                object obj = ResourceManager.GetObject("用户登录", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户退出
        {
            get
            {
                object obj = ResourceManager.GetObject("用户退出", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 网站管理1
        {
            get
            {
                object obj = ResourceManager.GetObject("网站管理1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 网站管理B
        {
            get
            {
                object obj = ResourceManager.GetObject("网站管理B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 退出1
        {
            get
            {
                object obj = ResourceManager.GetObject("退出1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 错误修改
        {
            get
            {
                object obj = ResourceManager.GetObject("错误修改", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 错误修改1
        {
            get
            {
                object obj = ResourceManager.GetObject("错误修改1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 错误修改B
        {
            get
            {
                object obj = ResourceManager.GetObject("错误修改B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
