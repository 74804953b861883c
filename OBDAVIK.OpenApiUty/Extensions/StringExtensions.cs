namespace OBDAVIK.OpenApiUty.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Extension class for string-object.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Formats string as <see cref="string.Format(string, object[])"/>. Calls internally the static <see cref="string.Format(string, object[])"/>-method.
		/// </summary>
		/// <param name="format">Format string.</param>
		/// <param name="args">Parameters that are inserted into format string.</param>
		/// <returns>Formatted string.</returns>
		public static string Fill(this string format, params object[] args)
		{
			return string.Format(format, args);
		}

		/// <summary>
		/// Concatenates the elements of an enumerable collection, using the specified separator between each element.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumerable">The collection that contains the elements to concatenate. </param>
		/// <param name="separator">Separator between each elements.</param>
		/// <returns>Concatenated string.</returns>
		public static string Join<T>(this IEnumerable<T> enumerable, string separator)
		{
			return String.Join(separator, enumerable);
		}

		/// <summary>
		/// Extension method, that indicates whether the specified string is <see langword="null"/>, empty, or consists only of white-space characters.
		/// </summary>
		/// <param name="line">The string to test</param>
		/// <returns><see langword="true"/> if the <paramref name="line"/> parameter is <see langword="null"/>, empty, or consists only of white-space characters.</returns>
		public static bool IsEmpty(this string line)
		{
			return string.IsNullOrWhiteSpace(line);
		}

		/// <summary>
		/// Gets md5 hash.
		/// </summary>
		/// <param name="input">Target string.</param>
		/// <returns>MD5-hash for <paramref name="input"/>.</returns>
		public static string GetMd5Hash(this string input)
		{
			MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

			byte[] data = UTF8Encoding.UTF8.GetBytes(input);
			data = md5Hasher.ComputeHash(data);
			md5Hasher.Dispose();

			return BitConverter.ToString(data).Replace(@"-", "").ToLowerInvariant();
		}
	}
}
