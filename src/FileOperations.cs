//
// 名称空间引用部分
//


using System;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 扩展文件操作辅助类实现文件
/// </summary>
public sealed class FileOperations
{
    /// <summary>
    /// 类构造函数
    /// </summary>
    public FileOperations()
    {

    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path">待删除的文件的路径</param>
    /// <param name="flag">删除提示框开关</param>
    /// <returns>删除文件是否成功</returns>
    public bool Delete(string path, bool flag)
    {
        // 声明文件路径字符串
        List<string> path_list = new List<string>();

        // 添加路径
        path_list.Add(path);

        // 返回执行结果
        return this.Delete(path_list, flag);
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path_list">待删除的文件的路径</param>
    /// <param name="flag">删除提示框开关</param>
    /// <returns>删除文件是否成功</returns>
    public bool Delete(List<string> path_list, bool flag)
    {
        // 返回操作结果
        if (path_list == null || path_list.Count < 1)
        {
            // 返回失败状态
            return false;
        }

        // 声明文件操作结构体
        ShellInterop.FileOperation fileOpt;

        // 初始化文件操作结构体
        fileOpt = new ShellInterop.FileOperation();

        // 删除文件
        fileOpt.Operation = 0x3;

        // 赋值文件列表
        for (int _this_int = 0; _this_int < path_list.Count; ++_this_int)
        {
            // 添加到文件列表字符中
            fileOpt.SourcePaths += path_list[_this_int] + '\0';
        }

        // 最后一位必须是0
        fileOpt.SourcePaths += '\0';

        // 删除提示框开关
        if (flag)
        {
            // 显示删除提示框
            fileOpt.Flags = 0x40;
        }
        else
        {
            // 不显示删除提示框
            fileOpt.Flags = 0x54;
        }

        // 调用框架实现的winapi
        int result = ShellInterop.SHFileOperation(ref fileOpt);

        // 返回是否成功
        return result == 0 && !fileOpt.AnyOperationsAborted;
    }

    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="path">拷贝的文件</param>
    /// <param name="dir">拷贝到的目录</param>
    /// <returns>拷贝文件是否成功</returns>
    public bool CopyTo(string path, string dir)
    {
        // 声明文件路径字符串
        List<string> path_list = new List<string>();

        // 添加路径
        path_list.Add(path);

        // 返回执行结果
        return this.CopyTo(path_list, dir);
    }

    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="path_list">拷贝的文件</param>
    /// <param name="dir">拷贝到的目录</param>
    /// <returns>拷贝文件是否成功</returns>
    public bool CopyTo(List<string> path_list, string dir)
    {
        // 返回操作结果
        if (path_list == null || path_list.Count < 1 || !Directory.Exists(dir))
        {
            // 返回失败状态
            return false;
        }

        // 声明文件操作结构体
        ShellInterop.FileOperation fileOpt;

        // 初始化文件操作结构体
        fileOpt = new ShellInterop.FileOperation();

        // 拷贝文件
        fileOpt.Operation = 0x2;

        // 赋值文件列表
        for (int _this_int = 0; _this_int < path_list.Count; ++_this_int)
        {
            // 添加到文件列表字符中
            fileOpt.SourcePaths += path_list[_this_int] + '\0';
        }

        // 最后一位必须是0
        fileOpt.SourcePaths += '\0';

        // 目标目录
        fileOpt.DestinationPaths = dir + '\0' + '\0';

        // 调用框架实现的winapi
        int result = ShellInterop.SHFileOperation(ref fileOpt);

        // 返回是否成功
        return result == 0 && !fileOpt.AnyOperationsAborted;
    }

    /// <summary>
    /// 移动文件
    /// </summary>
    /// <param name="path">移动的文件</param>
    /// <param name="dir">移动到的目录</param>
    /// <returns>移动文件是否成功</returns>
    public bool MoveTo(string path, string dir)
    {
        // 声明文件路径字符串
        List<string> path_list = new List<string>();

        // 添加路径
        path_list.Add(path);

        // 返回执行结果
        return this.MoveTo(path_list, dir);
    }

    /// <summary>
    /// 移动文件
    /// </summary>
    /// <param name="path_list">移动的文件</param>
    /// <param name="dir">移动到的目录</param>
    /// <returns>移动文件是否成功</returns>
    public bool MoveTo(List<string> path_list, string dir)
    {
        // 返回操作结果
        if (path_list == null || path_list.Count < 1 || !Directory.Exists(dir))
        {
            // 返回失败状态
            return false;
        }

        // 声明文件操作结构体
        ShellInterop.FileOperation fileOpt;

        // 初始化文件操作结构体
        fileOpt = new ShellInterop.FileOperation();

        // 移动文件
        fileOpt.Operation = 0x1;

        // 赋值文件列表
        for (int _this_int = 0; _this_int < path_list.Count; ++_this_int)
        {
            // 添加到文件列表字符中
            fileOpt.SourcePaths += path_list[_this_int] + '\0';
        }

        // 最后一位必须是0
        fileOpt.SourcePaths += '\0';

        // 目标目录
        fileOpt.DestinationPaths = dir + '\0' + '\0';

        // 调用框架实现的winapi
        int result = ShellInterop.SHFileOperation(ref fileOpt);

        // 返回是否成功
        return result == 0 && !fileOpt.AnyOperationsAborted;
    }

    /// <summary>
    /// 通过系统外壳对指定项执行操作
    /// </summary>
    /// <param name="path">操作的文件</param>
    /// <returns>操作是否成功</returns>
    public static bool DeleteItem(string path)
    {
        // Any exception from building the structure or from the call gives false, and so does a
        // shell failure that throws nothing.
        try
        {
            // 外壳执行结构体
            ShellInterop.ExecuteInfo exPOpt;

            // 初始化外壳执行结构体
            exPOpt = new ShellInterop.ExecuteInfo();
            // The struct size must be set before the call, because the shell uses it to recognise
            // the structure layout. If it is wrong, the call fails.
            exPOpt.StructSize = System.Runtime.InteropServices.Marshal.SizeOf(exPOpt);

            // 操作谓词
            exPOpt.Verb = ResourceDecoder.DecodeString(1622384339);

            // 文件路径
            exPOpt.File = path;

            // 标志
            exPOpt.Mask = 12u;

            // 调用框架实现的winapi
            int result = ShellInterop.ShellExecuteEx(ref exPOpt);

            // 返回是否成功
            return result != 0;
        }
        catch
        {
            // 无需处理
        }

        // 返回失败状态
        return false;
    }

    /// <summary>
    /// 通过系统外壳对指定项执行操作
    /// </summary>
    /// <param name="path">操作的文件</param>
    /// <returns>操作是否成功</returns>
    public static bool DeleteItemQuietly(string path)
    {
        // This is the same pattern as the method above, but with a different verb and a show
        // command in place of the mask.
        try
        {
            // 外壳执行结构体
            ShellInterop.ExecuteInfo exPOpt;

            // 初始化外壳执行结构体
            exPOpt = new ShellInterop.ExecuteInfo();
            // As above, the size must describe the marshalled structure, so it is measured at run
            // time rather than written as a constant.
            exPOpt.StructSize = System.Runtime.InteropServices.Marshal.SizeOf(exPOpt);

            // 操作谓词
            exPOpt.Verb = ResourceDecoder.DecodeString(1622382884);

            // 文件路径与显示方式
            exPOpt.File = path; exPOpt.ShowCommand = 0x1u;

            // 调用框架实现的winapi
            int result = ShellInterop.ShellExecuteEx(ref exPOpt);

            // 返回是否成功
            return result != 0;
        }
        catch
        {
            // 无需处理
        }

        // 返回失败状态
        return false;
    }
}
