using UnityEngine;

public class IntroCaptionTable : CaptionTable
{
	// 다른 콜백 테이블과 마찬가지로 이 이름의 파일을 읽는다. 자국 언어에 맞게 폴더 '랭귀지\'를 참조한다
	private const string IntroCaptionFileName = "IntroCaption";

	public override void Initialize()
	{
		LoadMessage(IntroCaptionFileName);
	}

	public override void Reset()
	{
		// Fails if the first load found no file and data is still null.
		data.Clear();
		LoadMessage(IntroCaptionFileName);
	}
}
