namespace FenteRia.Scripts.UI
{
    /// <summary>
    /// The panels PanelHolderManager holds, in the order of its panels.
    /// </summary>
    public enum GamePanel
    {
        Craft
    }
}
