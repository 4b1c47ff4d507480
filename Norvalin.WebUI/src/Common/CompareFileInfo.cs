/*
 * Orders FileInfo objects newest-first by last write time for non-generic sorts.
 */
using System.IO;
using System.Collections;

namespace Norvalin.WebUI.Common
{
    //按修改时间降序比较文件的类方法
    public class CompareFileInfo:IComparer
    {
        public int Compare(object x, object y)
        {
            FileInfo fx = (FileInfo)x;
            FileInfo fy = (FileInfo)y;
            // Passing y before x reverses the order, so the later-written file sorts first.
            return System.DateTime.Compare(fy.LastWriteTime, fx.LastWriteTime);
        }
    } 
}
