/// <summary>
///   一个强类型的资源类，用于查找本地化的字符串等。
/// </summary>
// 此类是由 StronglyTypedResourceBuilder
// 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
// 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
// (以 /str 作为命令选项)，或重新生成 VS 项目。
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources
{
    
    private static global::System.Resources.ResourceManager defaultResourceManager;
    
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal ImageResources()
    {

    }

    /// <summary>
    ///   返回此类使用的缓存的资源管理器实例。
    /// </summary>
    internal static global::System.Resources.ResourceManager ResourceManager()
    {
        if (object.ReferenceEquals(defaultResourceManager, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceDecoder.DecodeString(1622382897), typeof(ImageResources).Assembly);
            defaultResourceManager = temp;
        }
        return defaultResourceManager;
    }


    /// <summary>
    ///   获取当前线程的 CurrentUICulture 的重写值。
    /// </summary>
    internal static global::System.Globalization.CultureInfo Culture()
    {
        return resourceCulture;
    }

    /// <summary>
    ///   重写当前线程的 CurrentUICulture 属性，对
    ///   使用此强类型资源类的所有资源查找执行重写。
    /// </summary>
    internal static void Culture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Folder()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382956), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap About()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382975), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap DataFiles()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382924), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap AddLanguage()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382941), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap RemoveLanguage()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622383009), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Open()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382984), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Settings()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382981), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Explore()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382997), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Save()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622383096), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap ProgramIcon()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622383093), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap FindNext()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622383068), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Find()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382635), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap Item()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382648), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap AddItem()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382646), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    ///   查找 System.Drawing.Bitmap 类型的本地化资源。
    /// </summary>
    internal static System.Drawing.Bitmap RemoveItem()
    {
        object obj = ResourceManager().GetObject(ResourceDecoder.DecodeString(1622382599), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
