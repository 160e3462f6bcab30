/// <summary>
/// Null-returning lookups over MasterDatabase. Fonts and glyphs are found by key, and glyph lookup
/// reuses the font lookup, so a missing font or a missing glyph both give null. Stadium and gacha
/// 3D lighting are found by list position, and give null when the data set is null, the stadium is
/// absent, or the index is at or past the list count.
/// </summary>
public static class MasterDatabaseExtensions {
    public static BitmapFontData GetBitmapFontData(this MasterDatabase db, string fontName)
    {
        if (!db.BitmapFontDataSet.ContainsKey(fontName)) return null;
        return db.BitmapFontDataSet[fontName];
    }
    
    public static BitmapGlyphData GetBitmapGlyphData(this MasterDatabase db, string fontName, int glyphCode) {
        var fontData = db.GetBitmapFontData(fontName);
        if (fontData == null || !fontData.Glyphs.ContainsKey(glyphCode)) return null;
        return fontData.Glyphs[glyphCode];
    }
    
    public static StadiumLightingData GetStadiumLightingData(this MasterDatabase db, string stadiumName, int lightingType) {
        if (db.StadiumDataSet == null) return null;
    	if (!db.StadiumDataSet.ContainsKey(stadiumName)) return null;
        var stadiumData = db.StadiumDataSet[stadiumName];
        var lightingDataCount = stadiumData.LightingDataList.Count;
        // With 3 lighting entries, types 0 to 2 return an entry and 3 or above return null.
        if (lightingType >= lightingDataCount) return null;
    	return stadiumData.LightingDataList[lightingType];
    }

    public static Gacha3DLightingData GetGacha3DLightingData(this MasterDatabase db, int lightingType)
    {
        if (db.Gacha3DDataSet == null) return null;
        var gacha3DLightingDataCount = db.Gacha3DDataSet.LightingDataList.Count;
        if (lightingType >= gacha3DLightingDataCount) return null;
        return db.Gacha3DDataSet.LightingDataList[lightingType];
    }
}
