namespace SOLVEDEX
{
    public static class AnimatedShowableExtensions
    {
        /// <summary>
        /// True once fully shown and until hiding has finished, so a caller can wait for either end of
        /// the animation: after Show with while(!IsVisible()), after Hide with while(IsVisible()).
        /// </summary>
        public static bool IsVisible(this IAnimatedShowable showable)
        {
            var visibility = showable.GetVisibility();
            return visibility == VisibilityState.Visible || visibility == VisibilityState.TurningHidden;
        }
    }
}
