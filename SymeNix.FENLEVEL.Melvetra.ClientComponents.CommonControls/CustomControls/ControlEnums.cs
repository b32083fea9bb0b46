namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    /// <summary>Size of a FieldSpace gap, picked by FieldSizeSelector.</summary>
    public enum FieldSize
    {
        Small,
        Medium,
        Large
    }

    /// <summary>Kind of Header, for the theme's style triggers.</summary>
    public enum HeaderTypes
    {
        Normal,
        Title,
        SubTitle
    }

    /// <summary>Weight of a Header's text.</summary>
    public enum HeaderWeight
    {
        normal,
        bold
    }

    /// <summary>Kind of TextBlockEx, for the theme's style triggers.</summary>
    public enum TextBlockTypes
    {
        Normal,
        Label,
        Value
    }

    /// <summary>Size mode of a TwoSizeUserControl.</summary>
    public enum ControlSize
    {
        Normal,
        Small,
        Hidden
    }
}
