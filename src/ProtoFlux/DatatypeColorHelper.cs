using Elements.Core;
using ICSharpCode.SharpZipLib.Checksum;
using ProtoFlux.Core;
using System;
using System.Reflection;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// Contains helper methods to generate colors based on ProtoFlux types, which are used for visualization.
/// </summary>
public static class DatatypeColorHelper
{
    /// <summary>
    /// A pale yellow indicating a continuation impulse for flow.
    /// </summary>
    public static readonly colorX CONTINUATION_COLOR = new colorX(1, 1, 0.7f);

    /// <summary>
    /// A pleasant blue indicating a synchronous flow.
    /// </summary>
    public static readonly colorX SYNC_FLOW_COLOR = new colorX(0.7f, 1, 1);

    /// <summary>
    /// A more purplish blue indicating an asynchronous flow.
    /// </summary>
    public static readonly colorX ASYNC_FLOW_COLOR = new colorX(0.8f, 0.7f, 1);

    /// <summary>
    /// A blue indicating synchronous resumption.
    /// </summary>
    public static readonly colorX SYNC_RESUMPTION_COLOR = new colorX(0.7f, 0.7f, 1);

    /// <summary>
    /// A red indicating asynchronous resumption.
    /// </summary>
    public static readonly colorX ASYNC_RESUMPTION_COLOR = new colorX(1, 0.7f, 0.7f);

    /// <summary>
    /// A pale blue indicating input labels.
    /// </summary>
    public static colorX INPUT_LABEL_COLOR = new colorX(0.8f, 0.9f, 1);

    /// <summary>
    /// A pale purple indicating output labels.
    /// </summary>
    public static colorX OUTPUT_LABEL_COLOR = new colorX(0.9f, 0.8f, 1);

    /// <summary>
    /// Base color for generic color types.
    /// </summary>
    public static colorX COLOR_BASE_COLOR = new colorX(1f, 1f, 0f);

    /// <summary>
    /// Base color for compound color types.
    /// </summary>
    public static colorX COLORX_BASE_COLOR = new colorX(1f, 0.5f, 0f);

    /// <summary>
    /// Base color for signed integer types.
    /// </summary>
    public static colorX SIGNED_INT_BASE_COLOR = new colorX(0f, 1, 0);

    /// <summary>
    /// Base color for unsigned integer types.
    /// </summary>
    public static colorX UNSIGNED_INT_BASE_COLOR = new colorX(0f, 1, 0.5f);

    /// <summary>
    /// Base color for float types.
    /// </summary>
    public static colorX FLOAT_BASE_COLOR = new colorX(0f, 1, 1);

    /// <summary>
    /// Base color for quaternion types.
    /// </summary>
    public static colorX QUATERNION_BASE_COLOR = new colorX(0f, 0.5f, 1f);

    /// <summary>
    /// Base color for decimal types.
    /// </summary>
    public static colorX DECIMAL_BASE_COLOR = new colorX(0f, 0f, 1);

    /// <summary>
    /// Gets the impulse color for a given impulse type.
    /// </summary>
    public static colorX GetImpulseColor(this ImpulseType type) => type switch
    {
        ImpulseType.Continuation => CONTINUATION_COLOR,
        ImpulseType.SyncFlow => SYNC_FLOW_COLOR,
        ImpulseType.AsyncFlow => ASYNC_FLOW_COLOR,
        ImpulseType.SyncResumption => SYNC_RESUMPTION_COLOR,
        ImpulseType.AsyncResumption => ASYNC_RESUMPTION_COLOR,
        _ => throw new ArgumentException("Unsupported impulse type: " + type)
    };

    /// <summary>
    /// Gets the color for an operation, based on whether it is asynchronous.
    /// </summary>
    /// <param name="isAsync">Whether the operation is asynchronous.</param>
    /// <returns>The color for the operation.</returns>
    public static colorX GetOperationColor(bool isAsync) => isAsync ? ASYNC_FLOW_COLOR : SYNC_FLOW_COLOR;

    /// <summary>
    /// Gets the sprite for a type connector based on its type.
    /// </summary>
    /// <param name="type">The type to check.</param>
    /// <param name="world">The world context.</param>
    /// <returns>The sprite for the type connector.</returns>
    public static IAssetProvider<Sprite> GetTypeConnectorSprite(this Type type, World world)
    {
        // Any IVector type takes its sprite from its dimension count; a vector whose dimension
        // isn't 2, 3 or 4 falls through to the single-dimension sprite below.
        if (typeof(IVector).IsAssignableFrom(type))
        {
            // Get the dimensions of the vector type
            int dimensions = type.GetVectorDimensions();

            // Return different sprites based on the vector dimensions
            switch (dimensions)
            {
                case 2:
                    // The name string is the key for the shared sprite provider, so every
                    // connector of the same dimension in a world asks for the same one.
                    return world.GetSharedComponentOrCreate<SpriteProvider>("NodeConnector_Dim2", s =>
                        s.Texture.Target = s.Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Connector_Dim2));

                case 3:
                    return world.GetSharedComponentOrCreate<SpriteProvider>("NodeConnector_Dim3", s =>
                        s.Texture.Target = s.Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Connector_Dim3));

                case 4:
                    return world.GetSharedComponentOrCreate<SpriteProvider>("NodeConnector_Dim4", s =>
                        s.Texture.Target = s.Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Connector_Dim4));
            }
        }

        // Non-vector types share the single-dimension connector, matching the wire atlas offset of
        // 0.
        return world.GetSharedComponentOrCreate<SpriteProvider>("NodeConnector_Dim1", s =>
            s.Texture.Target = s.Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Connector_Dim1));
    }

    /// <summary>
    /// Gets the sprite for a flow connector.
    /// </summary>
    /// <param name="world">The world context.</param>
    /// <returns>The sprite for the flow connector.</returns>
    public static IAssetProvider<Sprite> GetFlowConnectorSprite(this World world)
    {
        return world.GetSharedComponentOrCreate<SpriteProvider>("NodeConnector_Flow", s =>
            s.Texture.Target = s.Slot.AttachTexture(OfficialAssets.Graphics.ProtoFlux.Connector_Flow));
    }

    /// <summary>
    /// Gets the atlas offset for a wire based on its type.
    /// </summary>
    /// <param name="type">The type to check.</param>
    /// <returns>The offset for the wire.</returns>
    public static int GetWireAtlasOffset(this Type type)
    {
        if (typeof(IVector).IsAssignableFrom(type))
        {
            int dimensions = type.GetVectorDimensions();
            // The offset lines up with the connector sprites: a scalar gives 0, a 2D vector 1, a
            // 3D vector 2 and a 4D vector 3.
            return dimensions - 1;
        }
        return 0;
    }

    /// <summary>
    /// Gets the color of a type.
    /// </summary>
    /// <param name="type">The type we are going to generate a color for.</param>
    /// <returns>The color of the type.</returns>
    public static colorX GetTypeColor(this Type type)
    {
        // A null type gets black instead of throwing.
        if (type == null) return colorX.Black;

        // Special cases for bool, char and string
        if (type == typeof(bool)) return new colorX(0.3f, 1f, Renderite.Shared.ColorProfile.sRGB);
        if (type == typeof(char)) return new colorX(0.6392157f, 0.4352941f, 0.08235294f);
        if (type == typeof(string)) return new colorX(0.6392157f, 0.08235294f, 0.08235294f);

        // Pure base colors for compound and color
        if (type == typeof(color)) return COLOR_BASE_COLOR;
        // These fixed colours return early, so color and colorX never reach the primitive, vector
        // or hash branches.
        if (type == typeof(colorX)) return COLORX_BASE_COLOR;

        // Initialize PrimitiveClass value
        PrimitiveClass primitiveClass = type.ClassifyPrimitive();

        // Handling primitive types
        if (primitiveClass != PrimitiveClass.None)
        {
            // Decimal skips the rank lerp and always gets the pure decimal base colour.
            if (type == typeof(decimal)) return DECIMAL_BASE_COLOR;

            // Calculate ranks and maximum rank
            int componentRank = type.GetPrimitiveClassRank();
            int maxRank = primitiveClass.GetPrimitiveClassMaxRank();
            // rankLerp is the type's rank as a fraction of the class's top rank, e.g. rank 1 of
            // max 2 gives 0.5.
            float rankLerp = MathX.InverseLerp(0, maxRank, componentRank);

            // Determine base color based on the primitive classification
            colorX baseColor = primitiveClass switch
            {
                PrimitiveClass.SignedInteger => SIGNED_INT_BASE_COLOR,
                PrimitiveClass.UnsignedInteger => UNSIGNED_INT_BASE_COLOR,
                PrimitiveClass.FloatingPoint => FLOAT_BASE_COLOR,
                _ => throw new ArgumentException("Invalid primitive class: " + primitiveClass)
            };

            // Lerp from black based on the rank
            return LerpPrimitiveColor(in baseColor, rankLerp);
        }

        // Handling vector, quaternion, and matrix types
        if (GetBaseType(type, typeof(IVector), typeof(IVector<>)) is Type baseVector)
            return GetTypeColor(baseVector); // Use the color of the element type

        // A quaternion of double gets the full base colour; any other element type gets the 0.75
        // blend.
        if (GetBaseType(type, typeof(IQuaternion), typeof(IQuaternion<>)) is Type baseQuat)
            return LerpPrimitiveColor(in QUATERNION_BASE_COLOR, baseQuat == typeof(double) ? 1 : 0);

        // Vectors and matrices take their element type's colour, so a 3D float vector is coloured
        // like float.
        if (GetBaseType(type, typeof(IMatrix), typeof(IMatrix<>)) is Type baseMatrix)
            return GetTypeColor(baseMatrix); // Use the color of the element type

        // Special case for Slot and User types
        if (type == typeof(Slot)) return new colorX(0.75f, 1f, 0.5f);
        // Nullable value types fall to the next check and get their underlying type's colour at
        // half alpha.
        if (type == typeof(User)) return new colorX(1f, 0.5f, 1f);

        // Handling nullable types
        if (type.IsGenericType && type.IsValueType &&
            type.GetGenericTypeDefinition() == typeof(Nullable<>))
            return GetTypeColor(type.GetGenericArguments()[0]).MulA(0.5f);

        // Default hashing
        Crc32 hasher = new();
        // Only Type.Name is hashed, so same-named types in different namespaces, and all closed
        // forms of one generic type, get the same colour.
        for (int i = 0; i < type.Name.Length; i++)
            hasher.Update(type.Name[i]);

        // Byte 0 of the CRC sets hue, byte 1 saturation and byte 2 value; byte 3 is unused.
        ulong crc = (ulong)hasher.Value;
        float h = (crc & 0xFF) / 255f;
        float s = ((crc >> 8) & 0xFF) / 255f;
        float v = ((crc >> 16) & 0xFF) / 255f;
        // Saturation is kept within 0.25 to 0.75 and value within 0.25 to 1, so a hashed colour is
        // never pure grey, fully saturated or black; a saturation byte of 255 gives 0.75.
        return (colorX)new ColorHSV(h, MathX.LerpUnclamped(0.25f, 0.75f, s), MathX.LerpUnclamped(0.25f, 1.0f, v), 1).ToRGB();
    }

    /// <summary>
    /// Gets the base type of the interface for the target type.
    /// </summary>
    /// <param name="type">The target type to analyze.</param>
    /// <param name="interfaceBase">The base interface type.</param>
    /// <param name="interfaceGeneric">The generic interface type.</param>
    /// <returns>The base type for the interface, or null if none exists.</returns>
    public static Type? GetBaseType(Type type, Type interfaceBase, Type interfaceGeneric)
    {
        // Only types carrying the non-generic marker interface are searched for the generic form.
        if (interfaceBase.IsAssignableFrom(type))
        {
            foreach (var interfaceType in type.GetInterfaces())
            {
                if (interfaceType is { IsGenericType: true } &&
                    interfaceType.GetGenericTypeDefinition() == interfaceGeneric)
                {
                    // The first matching interface's first type argument is returned, which is the
                    // element type for vectors, quaternions and matrices.
                    return interfaceType.GetGenericArguments()[0];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The blend factor runs from 0.75 at the lowest rank to 1 at the top rank, e.g. rankLerp 0.5
    /// gives 0.875 of the base colour.
    /// </summary>
    private static colorX LerpPrimitiveColor(in colorX baseColor, float rankLerp) =>
        MathX.Lerp(colorX.Black, baseColor, 0.75f + rankLerp * 0.25f);
}
