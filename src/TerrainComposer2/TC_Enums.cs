/*
 * Declares plain enumerations for terrain inputs and their subtypes, blend methods, noise, blur
 * and wrap modes, and layout options. Every member has an explicit value, and some enums repeat
 * another's numbers for a subset of members, so a cast between such a pair keeps the matching
 * name.
 */
namespace TerrainComposer2
{
    public enum BlurMode
    {
        Normal = 0,
        Outward = 1,
        Inward = 2,
    }

    public enum CellNoiseMode
    {
        Fast = 0,
        Normal = 1,
    }

    public enum CollisionDirection
    {
        Up = 0,
        Down = 1,
    }

    public enum CollisionMode
    {
        Height = 0,
        Mask = 1,
    }

    public enum ColorSelectMode
    {
        Color = 0,
        ColorRange = 1,
    }

    public enum ConvexityMode
    {
        Convex = 0,
        Concave = 1,
    }

    /// <summary>
    /// None is 0, so an unassigned DropPosition field reads as None.
    /// </summary>
    public enum DropPosition
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
        Center = 5,
    }

    public enum HorTextAlign
    {
        Left = 0,
        Right = 1,
        Center = 2,
    }

    public enum ImageWrapMode
    {
        Mirror = 0,
        Repeat = 1,
        Clamp = 2,
    }

    /// <summary>
    /// Numbers are explicit and not in declaration order: Distortion is 3 and EdgeDetect is 4, so
    /// code that stores or casts ints depends on these values, not on position.
    /// </summary>
    public enum InputCurrent
    {
        Blur = 0,
        Expand = 1,
        Shrink = 2,
        EdgeDetect = 4,
        Distortion = 3,
    }

    public enum InputFile
    {
        Image = 0,
        RawImage = 1,
    }

    public enum InputKind
    {
        Terrain = 0,
        Noise = 1,
        Shape = 2,
        File = 3,
        Current = 4,
        Portal = 5,
    }

    public enum InputNoise
    {
        Perlin = 0,
        Billow = 1,
        Ridged = 2,
        Cell = 3,
        IQ = 4,
        Swiss = 5,
        Jordan = 6,
        Random = 7,
    }

    public enum InputPortal
    {
        Result = 0,
        PortalList = 1,
    }

    public enum InputShape
    {
        Circle = 0,
        Gradient = 1,
        Rectangle = 2,
        Constant = 3,
    }

    public enum InputTerrain
    {
        Height = 0,
        Angle = 1,
        Normal = 2,
        Convexity = 3,
        Splatmap = 4,
        Collision = 5,
    }

    /// <summary>
    /// Its one member uses 5, the same number as InputTerrain.Collision.
    /// </summary>
    public enum InputTerrainHeight
    {
        Collision = 5,
    }

    public enum Method
    {
        Add = 0,
        Subtract = 1,
        Lerp = 2,
        Multiply = 3,
        Divide = 4,
        Difference = 5,
        Average = 6,
        Max = 7,
        Min = 8,
    }

    /// <summary>
    /// Values match Method's numbers, so Overlay casts to Method.Lerp, and Max and Min cast to
    /// their namesakes.
    /// </summary>
    public enum MethodItem
    {
        Overlay = 2,
        Max = 7,
        Min = 8,
    }

    public enum MixModeEnum
    {
        Group = 0,
        Single = 1,
    }

    public enum NodeGroupType
    {
        Select = 0,
        Mask = 1,
    }

    public enum NoiseMode
    {
        TextureLookup = 0,
        Normal = 1,
        Simplex = 2,
        Value = 3,
    }

    /// <summary>
    /// Has no member for 0, so default(NoiseMode2) is not any named value, while the others keep
    /// NoiseMode's numbers.
    /// </summary>
    public enum NoiseMode2
    {
        Normal = 1,
        Simplex = 2,
        Value = 3,
    }

    public enum PositionMode
    {
        Transform = 0,
        Offset = 1,
        Locked = 2,
    }

    public enum PresetMode
    {
        Default = 0,
        StampMode = 1,
    }

    public enum StretchMode
    {
        None = 0,
        Left = 1,
        Right = 2,
        Screen = 3,
    }

    public enum VerTextAlign
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }

    public enum WrapMode
    {
        continuous = 0,
        Clamp = 1,
    }
}
