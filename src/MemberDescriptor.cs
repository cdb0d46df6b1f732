//
// 名称空间、引用命名空间部分
//


using System;
using System.ComponentModel;
using System.Drawing.Design;


/// <summary>
/// 属性描述信息类实现文件
/// </summary>
public sealed class MemberDescriptor
{
    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    public MemberDescriptor(string name, string category, string typeName)
        : this(name, category, typeName, null, null, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    public MemberDescriptor(string name, string category, Type typeName)
        : this(name, category, typeName.AssemblyQualifiedName, null, null, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    public MemberDescriptor(string name, string category, string typeName, string description)
        : this(name, category, typeName, description, null, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    public MemberDescriptor(string name, string category, Type typeName, string description)
        : this(name, category, typeName.AssemblyQualifiedName, description, null, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName)
        : this(name, category, typeName, description, displayName, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, null)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName, object value)
    {
        // Every other constructor ends up here, so this is the only place that sets the fields.
        // The Type overloads pass AssemblyQualifiedName, so a null Type throws
        // NullReferenceException before this body runs. Passing null instead is fine for the
        // string overloads.
        this.name = name;
        this.category = category;
        this.typeName = typeName;
        this.description = description;
        this.displayName = displayName;
        this.value = value;
        // The attribute list always starts out null and is set only through
        // Attributes(Attribute[]). Callers of Attributes() must handle a null result.
        this.attributes = null;
    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName, object value)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, value)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型名称</param>
    /// <param name="converter">属性类型转换器名称</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName, object value, string editorType, string converter)
        : this(name, category, typeName, description, displayName, value)
    {
        // Editor and converter are stored as type-name strings, not as Type objects. The Type
        // overloads turn them into assembly-qualified names first, so a null Type throws before
        // this line runs.
        this.editorType = editorType;
        this.converter = converter;
    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型名称</param>
    /// <param name="converter">属性类型转换器名称</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName, object value, string editorType, string converter)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, value, editorType, converter)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型</param>
    /// <param name="converter">属性类型转换器名称</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName, object value, Type editorType, string converter)
        : this(name, category, typeName, description, displayName, value, editorType.AssemblyQualifiedName, converter)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型</param>
    /// <param name="converter">属性类型转换器名称</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName, object value, Type editorType, string converter)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, value, editorType.AssemblyQualifiedName, converter)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型名称</param>
    /// <param name="converter">属性类型转换器</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName, object value, string editorType, Type converter)
        : this(name, category, typeName, description, displayName, value, editorType, converter.AssemblyQualifiedName)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型名称</param>
    /// <param name="converter">属性类型转换器</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName, object value, string editorType, Type converter)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, value, editorType, converter.AssemblyQualifiedName)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型名称</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型</param>
    /// <param name="converter">属性类型转换器</param>
    public MemberDescriptor(string name, string category, string typeName, string description, string displayName, object value, Type editorType, Type converter)
        : this(name, category, typeName, description, displayName, value, editorType.AssemblyQualifiedName, converter.AssemblyQualifiedName)
    {

    }

    /// <summary>
    /// 类构造函数
    /// </summary>
    /// <param name="name">属性名称</param>
    /// <param name="category">属性分类</param>
    /// <param name="typeName">属性类型</param>
    /// <param name="description">属性的帮助信息</param>
    /// <param name="displayName">属性的显示名称</param>
    /// <param name="value">属性的内容</param>
    /// <param name="editorType">属性编辑器类型</param>
    /// <param name="converter">属性类型转换器</param>
    public MemberDescriptor(string name, string category, Type typeName, string description, string displayName, object value, Type editorType, Type converter)
        : this(name, category, typeName.AssemblyQualifiedName, description, displayName, value, editorType.AssemblyQualifiedName, converter.AssemblyQualifiedName)
    {

    }

    /// <summary>
    /// 获取绑定的特性列表
    /// </summary>
    /// <returns>特性列表</returns>
    public Attribute[] Attributes()
    {
        // This returns the same array that was stored, not a copy. Changes the caller makes to its
        // elements are seen by every later reader.
        return attributes;
    }

    /// <summary>
    /// 设置绑定的特性列表
    /// </summary>
    public void Attributes(Attribute[] value)
    {
        attributes = value;
    }

    /// <summary>
    /// 获取帮助信息
    /// </summary>
    /// <returns>帮助信息</returns>
    public string Description()
    {
        return description;
    }

    /// <summary>
    /// 设置帮助信息
    /// </summary>
    public void Description(string value)
    {
        description = value;
    }

    /// <summary>
    /// 获取属性类型转换器名称
    /// </summary>
    /// <returns>属性类型转换器名称</returns>
    public string Converter()
    {
        return converter;
    }

    /// <summary>
    /// 设置属性类型转换器名称
    /// </summary>
    public void Converter(string value)
    {
        converter = value;
    }

    /// <summary>
    /// 获取属性的内容
    /// </summary>
    /// <returns>内容</returns>
    public object Value()
    {
        // The value is kept as a plain object, and nothing checks it against TypeName. A mismatch
        // only shows up wherever the value is later converted.
        return value;
    }

    /// <summary>
    /// 设置属性的内容
    /// </summary>
    public void Value(object value)
    {
        this.value = value;
    }

    /// <summary>
    /// 获取显示名称
    /// </summary>
    /// <returns>显示名称</returns>
    public string DisplayName()
    {
        return displayName;
    }

    /// <summary>
    /// 设置显示名称
    /// </summary>
    public void DisplayName(string value)
    {
        displayName = value;
    }

    /// <summary>
    /// 获取属性编辑器类型名称
    /// </summary>
    /// <returns>属性编辑器类型名称</returns>
    public string EditorType()
    {
        return editorType;
    }

    /// <summary>
    /// 设置属性编辑器类型名称
    /// </summary>
    public void EditorType(string value)
    {
        editorType = value;
    }

    /// <summary>
    /// 获取属性分类
    /// </summary>
    /// <returns>属性分类</returns>
    public string Category()
    {
        return category;
    }

    /// <summary>
    /// 设置属性分类
    /// </summary>
    public void Category(string value)
    {
        category = value;
    }

    /// <summary>
    /// 获取属性类型名称
    /// </summary>
    /// <returns>属性类型名称</returns>
    public string TypeName()
    {
        // TypeName is not parsed or resolved here. An unknown name passes unnoticed until
        // something else loads it.
        return typeName;
    }

    /// <summary>
    /// 设置属性类型名称
    /// </summary>
    public void TypeName(string value)
    {
        typeName = value;
    }

    /// <summary>
    /// 获取属性名称
    /// </summary>
    /// <returns>属性名称</returns>
    public string Name()
    {
        return name;
    }

    /// <summary>
    /// 设置属性名称
    /// </summary>
    public void Name(string value)
    {
        name = value;
    }

    // 存储属性描述参数的相关变量
    private Attribute[] attributes = null;
    /// <summary>
    /// Because of the declaration, only converter gets the explicit null; category, name and
    /// typeName are null by default. Each of these is overwritten by the main constructor in any
    /// case.
    /// </summary>
    private string description = null;
    private object value = null;
    private string displayName = null;
    private string editorType = null;
    private string category, name, typeName, converter = null;
}
