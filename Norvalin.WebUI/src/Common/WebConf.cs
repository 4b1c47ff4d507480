/*
 * Reads and rewrites one attribute of a node in an XML config file, and lists the images or
 * subfolders of a directory. The XML helpers load the whole file on every call, and ConfigEdit
 * saves it straight back, so each edit stands alone.
 */
using System;
using System.Xml;
using System.IO;

namespace Norvalin.WebUI.Common
{
    public class WebConf
    {
        public static void ConfigEdit(string filePath, string xPath, string xName, string xValueString, string xValue)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external DTDs or entities are not fetched while the file loads.
            xDoc.XmlResolver = null;
            xDoc.Load(filePath);
            // The "?" in xPath is replaced by xName, so "/configuration/appSettings/add[@key='?']"
            // with "Title" selects the Title entry; a missing node or attribute throws here, and
            // callers catch it.
            XmlNode xNode = xDoc.SelectSingleNode(xPath.Replace("?", xName));
            xNode.Attributes[xValueString].InnerText = xValue;
            xDoc.Save(filePath);
        }
        public static string ConfigGetString(string filePath, string xPath, string xName, string xValueString)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(filePath);
            XmlNode xNode = xDoc.SelectSingleNode(xPath.Replace("?", xName));
            return xNode.Attributes[xValueString].InnerText;
        }
        public static FileInfo[] GetFilelist(string filePath)
        {
            FileInfo[] aa;
            DirectoryInfo dir = new DirectoryInfo(filePath);
            aa = dir.GetFiles("*.jpg", SearchOption.TopDirectoryOnly);
            // Example: 3 .jpg and 2 .bmp files give 5 entries, with the .bmp files at indices 3
            // and 4, before sorting with CompareFileInfo.
            AddNewArray<FileInfo>(ref aa, dir.GetFiles("*.bmp", SearchOption.TopDirectoryOnly));

            Array.Sort(aa, new CompareFileInfo());
            
            return aa;
        }

        public static DirectoryInfo[] GetDirectorylist(string dirPath)
        {
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            DirectoryInfo[] dirInfoArr = dir.GetDirectories();
            return dirInfoArr;
        }
        private static void AddNewArray<T>(ref T[] A, T[] B)
        {
            T[] aOld = (T[])A.Clone();

            // The caller's array is replaced through ref, with the old items first and then those
            // of B.
            A = new T[aOld.GetLength(0) + B.GetLength(0)];
            for (int i = 0; i < aOld.GetLength(0); i++)
            {
                A[i] = aOld[i];
            }
            for (int i = 0; i < B.GetLength(0); i++)
            {
                A[i + aOld.GetLength(0)] = B[i];
            }
        }
    }
}
