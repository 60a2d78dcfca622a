using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using MobileFrontend.BaseComponent;
using System.Linq;
using System.Collections.Generic;

namespace MobileFrontend.Module {
	public class MobileTool {
		/// <summary>
		/// 取得MD5
		/// </summary>
		/// <returns>MD5 string</returns>
		/// <param name="data">Data.</param>
		/// <param name="errCode">Err code.</param>
		public static string GetMD5(byte[] data, out int errCode) {
			errCode = 0;
			try {
				StringBuilder Sbuilder = new StringBuilder();

				for (int i = 0; i < data.Length; i++) {
					Sbuilder.Append(data[i].ToString("x2"));
				}
				return Sbuilder.ToString();
			} catch {
				errCode = 300001;
				return string.Empty;
			}
		}

		/// <summary>
		/// 取得MD5
		/// </summary>
		/// <returns>MD5 string</returns>
		/// <param name="InputStr">Input string.</param>
		/// <param name="errCode">Err code.</param>
		public static string GetMD5(string InputStr, out int errCode) {
			try {
				MD5CryptoServiceProvider MD5CSP = new MD5CryptoServiceProvider();
				// On success errCode comes from the byte overload and is 0.
				return GetMD5(MD5CSP.ComputeHash(Encoding.UTF8.GetBytes(InputStr)), out errCode);
			} catch {
				errCode = 300001;
				return string.Empty;
			}
		}

		/// <summary>
		/// 取得MD5
		/// </summary>
		/// <returns>MD5 string</returns>
		/// <param name="InputStream">Input stream.</param>
		/// <param name="errCode">Err code.</param>
		public static string GetMD5(Stream InputStream, out int errCode) {
			try {
				MD5CryptoServiceProvider MD5CSP = new MD5CryptoServiceProvider();
				// Hashes from the stream's current position to its end.
				return GetMD5(MD5CSP.ComputeHash(InputStream), out errCode);
			} catch {
				errCode = 300001;
				return string.Empty;
			}
		}

		/// <summary>
		/// 檢查是否為正確的email格式
		/// </summary>
		/// <returns><c>true</c>, if email valid was ised, <c>false</c> otherwise.</returns>
		/// <param name="email">Email.</param>
		public static bool IsEmailValid(string email) {
			if (string.IsNullOrEmpty(email)) {
				return false;
			}

			string pattern = @"^([a-zA-Z0-9]+([\._-][a-zA-Z0-9]+)*)@(([a-zA-Z0-9]+((\.|[-]{1,2})[a-zA-Z0-9]+)*)\.[a-zA-Z]{2,6})$";
			Regex reg = new Regex(pattern);
			return reg.Match(email).Success;
		}

		/// <summary>
		/// 檢查是否符合密碼格式
		/// </summary>
		/// <returns><c>true</c>, if password valid, <c>false</c> otherwise.</returns>
		/// <param name="password">Password.</param>
		public static bool IsPasswordValid(string password) {
			bool isPasswordValid = false;

			if (string.IsNullOrEmpty(password)) {
				return isPasswordValid;
			}

			// 最少一位數英文與數字混合，不限制最大長度與特殊字元
			string pattern = @"^.*(?=.{6,})(?=.*\d)(?=.*[a-zA-Z]).*$";
			Regex reg = new Regex(pattern);
			isPasswordValid = reg.IsMatch(password);

			return isPasswordValid;
		}

		/// <summary>
		/// Exceptions the message.
		/// </summary>
		/// <returns>The message.</returns>
		/// <param name="e">Exception.</param>
		public static string ExceptionMessages(Exception e) {
			List<Exception> exceptionList = new List<Exception>();
			Exception baseEx = e;

			// Collects the inner exceptions only; the outer one is formatted separately below.
			while (baseEx.InnerException != null) {
				exceptionList.Add(baseEx.InnerException);
				baseEx = baseEx.InnerException;
			}

			int index = 0;
			// The index is incremented inside the projection, which string.Join enumerates once,
			// so depths run 0, 1, 2 from the first inner exception.
			string innerExceptionStr = string.Join("\r\n", exceptionList.Select<Exception, string>(x => {
				string formatString = "[Depth]{0}\r\n[Message]{1}\r\n[CallStack]\r\n{2}";
				return string.Format(formatString, index++, x.Message, x.StackTrace);
			}));

			string fullException = string.Format("[Exception]{0}\r\n[CallStack]\r\n{1}\r\n[InnerException]\r\n{2}\r\n", e.Message, e.StackTrace, innerExceptionStr);
			return fullException;
		}

		/// <summary>
		/// 轉換成Unix Time
		/// </summary>
		/// <returns>The unix time.</returns>
		/// <param name="date">Date.</param>
		public static long GetUnixTime(DateTime date) {
			// Kind Unspecified is treated as local by ToUniversalTime. The result is truncated
			// toward zero, so 1.9 s becomes 1.
			return (long)(date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
		}

		public static DateTime UnixTimeToDateTime(long unixTime) {
			// ToLocalTime treats the Unspecified epoch as UTC, so the result is local time. 0
			// gives 1970-01-01 08:00 in UTC+8.
			var dateTime = new DateTime(1970, 1, 1).ToLocalTime().Add(TimeSpan.FromSeconds(unixTime));
			return dateTime;
		}

		/// <summary>
		/// 紀錄Log
		/// </summary>
		/// <param name="message">Message.</param>
		public static void LogMessage(string message) {
		}
	}
}
