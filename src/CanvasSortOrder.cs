/// <summary>
/// Shared sorting-order values layering map background, particles, UI and guide canvases, capped at
/// 300.
/// </summary>
public class CanvasSortOrder {
	 public static int MapBg        =  40;
	 public static int MapParticle  =  50;
	 public static int UI           =  100;
	 public static int NormalParticle= 150;
	 public static int Guide        =  200;
	 public static int MaxSort      =  300;
}
