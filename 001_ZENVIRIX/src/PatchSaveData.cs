using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Serialised with root element PatchSaveInfo. It shares the DownList element name with PatchData
/// but holds BundleInfo items.
/// </summary>
[XmlRoot( ElementName = "PatchSaveInfo" )]
public class PatchSaveData
{
	/// <summary>
	/// A public field rather than a property, still written as an attribute.
	/// </summary>
	[XmlAttribute( "Version" )]
	public int Version;

	/// <summary>
	/// 패치 버전
	/// </summary>
	[XmlAttribute( "PatchVersion" )]
	public int PatchVersion { get; set; }
	/// <summary>
	/// 서브 버전(최신화 중인 버전)
	/// </summary>
	[XmlAttribute( "SubVersion" )]
	public int SubVersion { get; set; }
	/// <summary>
	/// 마이그레이션
	/// </summary>
	[XmlAttribute( "Migration" )]
	public string Migration { get; set; }
	/// <summary>
	/// 패치 이미지 보유 여부
	/// </summary>
	[XmlIgnore]
	public bool HasPatchImage { private get; set; }

	[XmlArray( "DownList" )]
	[XmlArrayItem( "BundleInfo" )]
	public List<BundleInfo> BundleList = new List<BundleInfo>();

	/// <summary>
	/// Returns the first bundle with the name, or null.
	/// </summary>
	public BundleInfo Find( string _name ) {
		for( int ii = 0; ii < BundleList.Count; ++ii ) {
			if( BundleList[ ii ].Name == _name ) {
				return BundleList[ ii ];
			}
		}
		return null;
	}

	/// <summary>
	/// An unknown name makes Find return null, so List.Remove does nothing unless the list holds a
	/// null entry. Only the first match is removed.
	/// </summary>
	public void Remove( string bundleName ) {
		BundleInfo bundle = Find( bundleName );
		BundleList.Remove( bundle );
	}

	public class BundleInfo
	{
		/// <summary>
		/// 번들 이름
		/// </summary>
		[XmlAttribute( "Name" )]
		public string Name { get; set; }
		/// <summary>
		/// 번들 URL
		/// </summary>
		[XmlAttribute( "Url" )]
		public string Url { get; set; }
        /// <summary>
        /// 번들 버전(패치 버전)
        /// </summary>
		[XmlAttribute( "Version" )]
		public int Version { get; set; }
		/// <summary>
		/// 번들 최신화 버전
		/// </summary>
		[XmlAttribute( "subVersion" )]
		public int Subversion { get; set; }
	}
}
