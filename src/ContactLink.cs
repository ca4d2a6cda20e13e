namespace FenrefenEngine;

/// <summary>
/// Marks an object as a link to a contact. The touch rules let it be touched like a hyperlink or a
/// world orb (see TouchablePermissions).
/// </summary>
[Category("Utility")]
public class ContactLink : Component
{
}
