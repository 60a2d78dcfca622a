/*
 * Wraps a platform file helper from DependencyService for existence checks, text reads and writes,
 * and deletion, with each call doing its own lookup. Only GetFiles adds work of its own, reducing
 * the returned paths to bare file names.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Xamarin.Forms;

namespace MobileFrontend.Module.Interface {
	public static class FileHelper {
		public static bool Exists(string filename) {
			return DependencyService.Get<IFileHelper>().Exists(filename);
		}

		/// <summary>
		/// 檔案寫入
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="text"></param>
		public static void WriteText(string filename, string text) {
			DependencyService.Get<IFileHelper>().WriteText(filename,text);
		}

		/// <summary>
		/// 讀取檔案
		/// </summary>
		/// <returns></returns>
		/// <param name="filename"></param>
		public static string ReadText(string filename) {
			return DependencyService.Get<IFileHelper>().ReadText(filename);
		}

		/// <summary>
		/// 刪除檔案
		/// </summary>
		/// <param name="filename"></param>
		public static void Delete(string filename) {
			DependencyService.Get<IFileHelper>().Delete(filename);
		}
		
		/// <summary>
		/// 取得該目錄下所有檔案(路徑+檔名)
		/// </summary>
		/// <returns></returns>
		public static IEnumerable GetFiles() {
			var files = DependencyService.Get<IFileHelper>().GetFiles();
			List<string> justFiles = new List<string>();
			
			foreach (string file in files) {
				// Path.GetFileName keeps only the part after the last directory separator, so
				// "/data/files/a.txt" becomes "a.txt".
				justFiles.Add(Path.GetFileName(file));
			}
			
			return justFiles;
		}
	}
}
