// Stand-in for NGUI's UISlider (NGUI 3.x): a progress bar the game sets (experience bars).
public class UISlider : UIProgressBar
{
}
