/*
 * Receiver of 2D points through MoveTo and AddPoint, with extrusion and sampling-distance
 * settings.
 */
namespace Blaze
{
	public interface PointReceiver
	{
		float ExtrudeBy { get; set; }
		float SampleDistance { get; set; }

		void MoveTo(float x, float y);

		void AddPoint(float x, float y);
	}
}
