/*
 * A debug panel that, the first time it is enabled, fetches build info asynchronously and writes
 * it into InfoText along with device, graphics, memory and processor properties from SystemInfo.
 * Each frame it also shows the accelerometer reading in GyroValue. The FPS toggle handler forwards
 * to the DisplayFPS singleton. GetMemSize builds a text report of the runtime memory used by all
 * loaded objects of one type, listed largest first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace InGameTool
{
	public class InfoPanel : MonoBehaviour
	{

		public Button RefreshButton;
		public Text InfoText;
        public Text GyroValue;

		/// <summary>
		/// Makes the refresh run only on the first OnEnable; later re-enables keep the old text
		/// until the refresh button is pressed.
		/// </summary>
		bool isFirstTime = true;

		// Use this for initialization
		void OnEnable()
		{
			if (isFirstTime)
			{
				isFirstTime = false;
				OnClick_RefreshButton();
			}
		}

		public void OnClick_FpsToggle(bool isChecked)
		{
			if (isChecked)
			{
				DisplayFPS.I.SetShow(true);
			}
			else
			{
                // Only the uncheck path tests ExistInstance before touching DisplayFPS.I; the
                // checked path uses DisplayFPS.I directly.
                if (DisplayFPS.ExistInstance())
				    DisplayFPS.I.SetShow(false);
			}
		}

		public void OnClick_RefreshButton()
		{
			// InfoText is assigned inside the callback, so it changes only when BuildInfo invokes
			// it. The [Build] section holds the string form of the value BuildInfo passes in.
			BuildInfo.I.GetBuildInfoAsync(buildInfo =>
			{
				StringBuilder builder = new StringBuilder();
				builder.AppendFormat(" [Build]\n");
				builder.AppendFormat("{0}\n", buildInfo);
				builder.AppendFormat(" [System]\n");
				builder.AppendFormat("Device Model                  : {0}\n", SystemInfo.deviceModel.ToString());
				builder.AppendFormat("Device Name                   : {0}\n", SystemInfo.deviceName.ToString());
				builder.AppendFormat("Device Type                   : {0}\n", SystemInfo.deviceType.ToString());
				builder.AppendFormat("Graphics Memory Size          : {0}\n", SystemInfo.graphicsMemorySize.ToString());
				builder.AppendFormat("Graphics Device Name          : {0}\n", SystemInfo.graphicsDeviceName.ToString());
				builder.AppendFormat("Graphics Device Version       : {0}\n", SystemInfo.graphicsDeviceVersion.ToString());
				builder.AppendFormat("Graphics MultiThreaded        : {0}\n", SystemInfo.graphicsMultiThreaded.ToString());
				builder.AppendFormat("Graphics Shader Level         : {0}\n", SystemInfo.graphicsShaderLevel.ToString());
				builder.AppendFormat("NPOT Support                  : {0}\n", SystemInfo.npotSupport.ToString());
				builder.AppendFormat("Max Texture Size              : {0}\n", SystemInfo.maxTextureSize.ToString());
				builder.AppendFormat("Supported Render Target Count : {0}\n", SystemInfo.supportedRenderTargetCount.ToString());
				builder.AppendFormat("System Memory Size            : {0}\n", SystemInfo.systemMemorySize.ToString());
				builder.AppendFormat("Operating System              : {0}\n", SystemInfo.operatingSystem.ToString());
				builder.AppendFormat("Processor Count               : {0}\n", SystemInfo.processorCount.ToString());
				builder.AppendFormat("Processor Type                : {0}\n", SystemInfo.processorType.ToString());
				InfoText.text = builder.ToString();
			});
		}

		public string GetMemSize<ResourceType>(int maxCount) where ResourceType : UnityEngine.Object
		{
			// Sorted ascending by runtime memory size; the loop below walks from the end so
			// entries come out largest first.
			List<ResourceType> gos = Resources.FindObjectsOfTypeAll<ResourceType>().OrderBy(go => Profiler.GetRuntimeMemorySize(go)).ToList();
			StringBuilder builder = new StringBuilder();
			int total = 0;
			int count = 0;
			// The rank printed is gos.Count - i, so the largest object is #1. Skipped "d_" objects
			// still use up a rank number, so the printed ranks can have gaps.
			for (int i = gos.Count - 1; i >= 0; --i)
			{
				if (!gos[i].name.StartsWith("d_"))
				{
					int memSize = Profiler.GetRuntimeMemorySize(gos[i]);
					total += memSize;
					count++;

					// Objects past maxCount still add to total and count but get no line, so the
					// final Total covers every object not named "d_". Example: maxCount 2 with
					// sizes 300, 200 and 100 bytes lists two lines, and Total is 600 bytes,
					// printed as 0KB.
					if (count > maxCount)
					{
						continue;
					}

					builder.Append(typeof(ResourceType).Name);
					builder.Append(" Size#");
					builder.Append(gos.Count - i);
					builder.Append(" : ");
					builder.Append(gos[i].name);
					builder.Append(" / Instance ID : ");
					builder.Append(gos[i].GetInstanceID());
					builder.Append(" / Mem : ");
					builder.AppendFormat("{0:n0}", memSize);
					builder.Append("B / Total : ");
					// Kilobytes come from integer division, so they round down, and anything under
					// 1024 bytes shows as 0KB.
					builder.AppendFormat("{0:n0}", total / 1024);
					builder.Append("KB ");
					builder.Append("\n");
				}
			}
			builder.AppendFormat("Total : {0:n0}KB\n", total / 1024);
			return builder.ToString();
		}

        public void Update()
        {
            // The value shown comes from Input.acceleration (the accelerometer), not Input.gyro,
            // and it is rewritten every frame.
            Vector3 gyro = Input.acceleration;
            GyroValue.text = string.Format("X:{0}, Y:{1}, Z:{2}", gyro.x, gyro.y, gyro.z);
        }
	}
}
