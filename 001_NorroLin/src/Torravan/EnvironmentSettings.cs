/*
 * Maps the build's environment type to server addresses. Environment is a static readonly field
 * set to Develop, so every property resolves through that one value. BaseURL and BundlePackageURL
 * each pick their address with a switch over EnvironmentType. TopPageURL is computed once, when
 * the class is first used; if BaseURL is null, C# concatenation treats it as empty and only the
 * path suffix remains.
 */
using UnityEngine;
using System;

namespace Torravan
{
	/// <summary>
	/// 環境設定ファイル.
	/// </summary>
	public class EnvironmentConfig : EnvironmentConfigBase {
		/// <summary>
		/// ベースURL.
		/// </summary>
		public static string BaseURL
		{
			get
			{
				// Both local environments and any unlisted value return null; the two development
				// types share one address, and so do Staging and Production.
				switch( Environment )
				{
				case EnvironmentType.LocalFile:
					return null;
				case EnvironmentType.LocalWeb:
					return null;
				case EnvironmentType.Develop:
					return "http://dev-assets.example/assets";
				case EnvironmentType.Develop2:
					return "http://dev-assets.example/assets";
				case EnvironmentType.Staging:
					return "http://publisher.example";
				case EnvironmentType.Production:
					return "http://publisher.example";
				default:
					return null;
				}
			}
		}

		/// <summary>
		/// Assetバンドル.
		/// </summary>
		public static string BundlePackageURL
		{
			get
			{
				// Unlike BaseURL, the local types return a location here, so bundles can load
				// without the remote server.
				switch( Environment )
				{
					case EnvironmentType.LocalFile:
						// Application.dataPath in the editor is the project's Assets folder, so
						// this points at the project root.
						return "file://" + Application.dataPath + "/..";
					case EnvironmentType.LocalWeb:
						return "http://localhost:80";
					case EnvironmentType.Develop:
						return "http://dev-assets.example/assets";
					case EnvironmentType.Develop2:
						return "http://dev-assets.example/assets";
					case EnvironmentType.Staging:
						return "http://publisher.example";
					case EnvironmentType.Production:
						return "http://publisher.example";
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// トップページURL.
		/// </summary>
		public static readonly string TopPageURL = BaseURL + "/top";
	}	

	/// <summary>
	/// 環境設定ファイルの基底クラス.
	/// </summary>
	public class EnvironmentConfigBase
	{
		/// <summary>
		/// 環境種別列挙
		/// </summary>
		public enum EnvironmentType
		{
			/// <summary>
			/// ローカルのファイル.
			/// </summary>
			LocalFile,

			/// <summary>
			/// ローカルのWebサーバー上のファイル.
			/// </summary>
			LocalWeb,

			/// <summary>
			/// DEV環境.
			/// </summary>
			Develop,

			/// <summary>
			/// DEV2環境.
			/// </summary>
			Develop2,

			/// <summary>
			/// Staging環境.
			/// </summary>
			Staging,

			/// <summary>
			/// Production環境.
			/// </summary>
			Production,
		}

		/// <summary>
		/// 環境の種類.
		/// </summary>
		public static readonly EnvironmentType Environment = EnvironmentType.Develop;
	}
}
