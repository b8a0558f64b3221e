/// <summary>
/// Where the aim zoom of the camera is: at rest, zooming in, zoomed in, or zooming back out.
/// </summary>
public enum CameraZoomState
{
	INIT,
	ZOOMINING,
	ZOOMINED,
	ZOOMOUTING
}
