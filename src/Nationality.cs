/*
 * Describes a nation: its index, display names and texture names, plus the display rotation and
 * uniform variant. The texture methods load assets from Resources by building paths from these
 * names, and fall back to one shared keeper-gloves texture when a uniform texture is not found.
 */
using UnityEngine;

public class Nationality {
    #region Enums
    public enum Variant {
        Home, Away
    }
    #endregion
    #region Variables
    /// <summary>
    /// Used as the index into Global.nations when saving and sending nations, so it must match the
    /// nation's array position; the parameterless constructor sets -1.
    /// </summary>
    public int num;
    public string name;
    public string shortName;
    public string flagTextureName;
    public string uniformTextureName;
    public float displayRotation;
    public Variant uniformVariant;
    #endregion
    #region Constructors
    public Nationality() {
        num = -1;
    }

    public Nationality(int num, string name, string shortName, string flagTextureName, string uniformTextureName, float displayRotation) {
        this.num = num;
        this.name = name;
        this.shortName = shortName;
        this.flagTextureName = flagTextureName;
        this.uniformTextureName = uniformTextureName;
        this.displayRotation = displayRotation;
    }
    #endregion

    /// <summary>
    /// Always true here; being virtual, other types can override it.
    /// </summary>
    public virtual bool hasAlternateUniforms {
        get {
            return true;
        }
    }

    public Texture2D GetFlagTexture() {
        return Resources.Load("Textures/Flags/" + flagTextureName) as Texture2D;
    }

    /// <summary>
    /// The final branch covers a stored value that is neither Home nor Away.
    /// </summary>
    public virtual Texture2D GetUniformTexture() {
        if (uniformVariant == Variant.Home) {
            return GetUniformHomeTexture();
        } else if (uniformVariant == Variant.Away) {
            return GetUniformAwayTexture();
        } else {
            return GetBackupTexture();
        }
    }

    public Texture2D GetUniformAwayTexture() {
        // For example, "ger" loads "Textures/Uniforms/ger_away"; a missing asset gives null, so
        // the backup texture is returned.
        var t = Resources.Load("Textures/Uniforms/" + uniformTextureName + "_away") as Texture2D;
        if (t != null) {
            return t;
        }
        return GetBackupTexture();
    }

    public Texture2D GetUniformHomeTexture() {
        var t = Resources.Load("Textures/Uniforms/" + uniformTextureName + "_home") as Texture2D;
        if (t != null) {
            return t;
        }
        return GetBackupTexture();
    }

    protected Texture2D GetBackupTexture() {
        return Resources.Load("Textures/OtherUniforms/keeper_gloves") as Texture2D;
    }

    public string GetShareNationName() {
        // Names may hold line breaks for display; these become spaces for the one-line share text.
        return name.Replace("\n", " ");
    }

    public override string ToString() {
        // For example "3 -> Name [SN] (flag)".
        return num + " -> " + name + " [" + shortName + "] (" + flagTextureName + ")";
    }
}
