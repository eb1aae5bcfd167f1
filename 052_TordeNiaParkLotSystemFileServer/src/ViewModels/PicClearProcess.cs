/*
 * Deletes old picture folders under the configured UploadPath. A folder whose name is a whole
 * number below the given day is removed with all its contents, and a folder with a non-numeric
 * name is searched the same way. Numeric folders at or above the day are left and not searched.
 * Errors per folder are logged and the walk goes on.
 */
using System;
using System.IO;
using System.Configuration;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    public class PicClearProcess
    {
        public PicClearProcess()
        {
        }

        public void Exec(int day)
        {
            // A missing UploadPath key, or a root that cannot be listed, throws out of Exec to the
            // caller.
            string picPath = ConfigurationManager.AppSettings["UploadPath"].ToString();
            Log.Info(string.Format("正在删除在{0}之前的图片目录：{1}", day, picPath));
            DeletePath(picPath,day);
        }

        private void DeletePath(string parentPath,int day)
        {
            string[] dirs = Directory.GetDirectories(parentPath);
            if (dirs == null || dirs.Length == 0)
            {
                return;
            }
            foreach (string dir in dirs)
            {
                try
                {
                    int d = 0;
                    // The name is taken after the last backslash; e.g. with day 105, "104" is
                    // deleted, "105" kept, and "img" walked into.
                    string[] dirNames = dir.Split(new char[] { '\\' });
                    string dirName = dirNames[dirNames.Length - 1];
                    if(int.TryParse(dirName, out d))
                    {
                        if (d < day)
                        {
                            try
                            {
                                Log.Info(string.Format("正在删除图片目录：{0}", dir));
                                Directory.Delete(dir, true);
                            }
                            catch (Exception ex)
                            {
                                Log.Error(string.Format("无法删除图片目录：{0}", dir), ex);
                            }
                        }
                    }
                    else
                    {
                        DeletePath(dir, day);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("删除图片目录时出现错误：{0}", dir), ex);
                }
            }
        }
    }
}
