namespace EMPU
{
    /// <summary>
    /// Where TabPanel.AddTab puts a new tab; the NewTabPlace setting holds its index.
    /// </summary>
    public enum TabPlacement
    {
        Left,
        Right,
        NextToCurrent
    }
}
