/// <summary>
/// Concept text ids of the property names the detail panels show.
/// </summary>
public enum ConceptType
{
    CT_NONE = 108,
    CT_ADDHP = 94,
    CT_ADDSPEED = 113,
    CT_RELOADTIME = 114,
    CT_TAKEINTIME = 115
}
