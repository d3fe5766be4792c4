namespace GarroLio.Lunar.Blazor.Common.Controls;

/// <summary>
/// A menu link of the side menu; holds the styles such a link can take.
/// </summary>
public class LunarMenuItem
{

    #region Enums

    public enum MenuLinkStyle
    {
        Normal
    }

    #endregion

}
