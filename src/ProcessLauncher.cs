//
// 名称空间引用部分
//


using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.IO;


/// <summary>
/// 扩展进程启动辅助类实现文件
/// </summary>
public sealed class ProcessLauncher
{
    /// <summary>
    /// 类构造函数
    /// </summary>
    public ProcessLauncher()
    {

    }

    /// <summary>
    /// 静态操作函数
    /// </summary>
    /// <param name="array">文件对象列表</param>
    private static void Launch(object array)
    {
        // 捕获异常
        try
        {
            // 检查参数类型
            if (array == null || array.GetType() != typeof(ArrayList))
            {
                // 返回无需操作
                return;
            }

            // 尝试转换类型
            ArrayList array_list = array as ArrayList;

            // 判断输入是否正确
            if (array_list == null || array_list.Count < 1)
            {
                // 返回无需操作
                return;
            }

            // 声明对象
            string pathFileName = string.Empty;
            // Stays empty unless the list holds a second string element. A null second element
            // makes GetType throw, and the outer catch then ends the launch without starting
            // anything. If it is still empty further down, the code builds a file name from three
            // parts: the directory, a decoded separator and the file name. When that built name is
            // shorter than the given path, every character of the path past the built name's
            // length becomes the arguments.
            string pathFileArgs = string.Empty;

            // 检查列表中是否有带操作的对象
            if (array_list.Count > 0)
            {
                // 检查类型是否匹配，如果类型不匹配，就跳过
                if (array_list[0].GetType() != typeof(string))
                {
                    // 返回无需操作
                    return;
                }

                // 获取文件名
                pathFileName = array_list[0] as string;

                // 判断是否为空
                if (pathFileName == null)
                {
                    // 赋值空字符串
                    pathFileName = string.Empty;
                }
            }

            // 检查列表中是否有带操作的对象
            if (array_list.Count > 1)
            {
                // 检查类型是否匹配，如果类型不匹配，就跳过
                if (array_list[1].GetType() != typeof(string))
                {
                    // 返回无需操作
                    return;
                }

                // 获取文件参数
                pathFileArgs = array_list[1] as string;

                // 判断是否为空
                if (pathFileArgs == null)
                {
                    // 赋值空字符串
                    pathFileArgs = string.Empty;
                }
            }

            // 文件名必须有值
            if (pathFileName.Length < 1)
            {
                // 返回无需操作
                return;
            }

            // 声明文件名
            string fileName = pathFileName;

            // 从文件中获取路径名
            string directoryName = Path.GetDirectoryName(pathFileName);

            // 检查文件参数是否存在，如果不存在
            if (pathFileArgs.Length < 1)
            {
                // 合并文件名
                fileName = directoryName + ResourceDecoder.DecodeString(1622384215) + Path.GetFileName(pathFileName);

                // 判断合并后的文件名的长度
                if (fileName.Length < pathFileName.Length)
                {
                    // 拆分文件参数
                    pathFileArgs = pathFileName.Substring(fileName.Length);
                }
            }

            // 文件拉起
            Process clsProcess = new Process();

            // 参数信息
            clsProcess.StartInfo.UseShellExecute = true;

            // 文件名称
            clsProcess.StartInfo.FileName = fileName;

            // 工作目录
            clsProcess.StartInfo.WorkingDirectory = directoryName;

            // 文件参数
            clsProcess.StartInfo.Arguments = pathFileArgs;

            // 开始拉起
            clsProcess.Start();

            // The started program runs on; only this object's handle is released.
            clsProcess.Dispose();
        }
        catch
        {
            // 无需操作
        }
    }
    /// <summary>
    /// 异步启动操作
    /// </summary>
    /// <param name="path">启动应用程序或文件的名称</param>
    public static void OpenFile(string path)
    {
        // 声明线程
        Thread da_thread = new Thread(new ParameterizedThreadStart(Launch));

        // 声明数组列表
        ArrayList path_array = new ArrayList();

        // 添加路径
        path_array.Add(path);

        // 启动线程
        da_thread.Start(path_array);
    }

    /// <summary>
    /// 异步启动操作
    /// </summary>
    /// <param name="path">启动应用程序或文件的名称</param>
    /// <param name="param">传递给此应用程序或文件的参数</param>
    public static void OpenFileWith(string path, string param)
    {
        // 声明线程
        Thread da_thread = new Thread(new ParameterizedThreadStart(Launch));

        // 声明数组列表
        ArrayList path_array = new ArrayList();

        // 添加路径
        path_array.Add(path);

        // 添加参数
        path_array.Add(param);

        // 启动线程
        da_thread.Start(path_array);
    }
}
