using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Serialised with root element PatchInfo.
/// </summary>
[XmlRoot( ElementName = "PatchInfo" )]
public class PatchData
{
	/// <summary>
	/// 버전
	/// </summary>
	[XmlAttribute( "Version" )]
	public int Version { get; set; }
	/// <summary>
	/// 데이터 체크 일자
	/// </summary>
	[XmlAttribute( "Migration" )]
	public string Migration { get; set; }

	/// <summary>
	/// 패치 버전
	/// </summary>
	[XmlAttribute( "PatchVersion" )]
	public int PatchVersion { get; set; }
	/// <summary>
	/// 서브 버전
	/// </summary>
	[XmlAttribute( "SubVersion" )]
	public int SubVersion { get; set; }

	/// <summary>
	/// Written as a DownList element holding DownloadInfo items. The list starts empty, so Find
	/// works when the element is absent.
	/// </summary>
	[XmlArray( "DownList" )]
	[XmlArrayItem( "DownloadInfo" )]
	public List<DownloadInfo> DownList = new List<DownloadInfo>();

	/// <summary>
	/// Linear search that returns the first entry with a matching name. It returns null when there
	/// is none.
	/// </summary>
	public DownloadInfo Find( string _name ) {
		for( int ii = 0; ii < DownList.Count; ++ii ) {
			if( DownList[ ii ].Name == _name ) {
				return DownList[ ii ];
			}
		}
		return null;
	}

	public class DownloadInfo
	{
		/// <summary>
		/// 이름
		/// </summary>
		[XmlAttribute( "Name" )]
		public string Name { get; set; }
		/// <summary>
		/// 버전
		/// </summary>
		[XmlAttribute( "Version" )]
		public int Version { get; set; }
		/// <summary>
		/// 서브 버전
		/// </summary>
		[XmlAttribute( "subVersion" )]
		public int Subversion { get; set; }
		/// <summary>
		/// 사이즈
		/// </summary>
		[XmlAttribute( "Size" )]
		public long Size { get; set; }
		/// <summary>
		/// 타입
		/// </summary>
		[XmlAttribute( "Type" )]
		public int Type { get; set; }
	}
}
