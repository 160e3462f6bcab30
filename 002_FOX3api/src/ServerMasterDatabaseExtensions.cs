/*
 * Builds and queries the database's client kit lookup. SetClientTeamKits turns a ConfigTeamKits
 * object into nested dictionaries: team id to kit type, kit type to piece type, and piece type to
 * hotspot name, copying each hotspot's four edges along the way. The finished map then replaces
 * db.ClientTeamKits in a single assignment. The getters read that map and return null for a team
 * id that is not present.
 */
using FOX3api;
using System.Collections.Generic;
using UnityEngine;

public static class ServerMasterDatabaseExtensions
{
    public static ClientTeamKit GetClientTeamKit(this ServerMasterDatabase db, int teamID)
    {
        // Checking ContainsKey first avoids a KeyNotFoundException, so an unknown team id yields
        // null instead.
        if (db.ClientTeamKits.ContainsKey(teamID) == false)
        {
            return null;
        }
        else
        {
            return db.ClientTeamKits[teamID];
        }
    }

    public static ClientKit GetClientKit(this ServerMasterDatabase db, int teamID, ConfigKitType kitType)
    {
        var teamKit = db.GetClientTeamKit(teamID);
        if (teamKit == null)
        {
            return null;
        }
        else
        {
            // Only the team is checked; a kit type that is missing for a known team throws
            // KeyNotFoundException from this indexer.
            return teamKit.ClientKits[kitType];
        }
    }

    public static void SetClientTeamKits(this ServerMasterDatabase db, object obj)
    {
        // A wrong type or a null object is logged and leaves the existing ClientTeamKits as they
        // were.
        if ((obj is ConfigTeamKits) == false)
        {
            Debug.LogError("Trying to do SetClientTeamKits() with incorrect object");
            return;
        }
        ConfigTeamKits kits = obj as ConfigTeamKits;

        int configTeamKitsCount = kits.configTeamKit.Count;
        // Capacity is preset to the config count. Add throws ArgumentException on a duplicate team
        // id, which aborts the method before db is updated.
        Dictionary<int, ClientTeamKit> teamKitsMap = new Dictionary<int, ClientTeamKit>(configTeamKitsCount);
        foreach (var teamKit in kits.configTeamKit)
        {
            var clientTeamKit = CreateClientTeamKit(teamKit);
            teamKitsMap.Add(teamKit.teamId, clientTeamKit);
        }

        // Assigned only after every nested map has been built, so an exception partway through
        // leaves the previous map in place.
        db.ClientTeamKits = teamKitsMap;
    }

    private static ClientTeamKit CreateClientTeamKit(ConfigTeamKit configTeamKit)
    {
        var clientTeamKit = new ClientTeamKit();

        int kitsCount = configTeamKit.configKit.Count;
        Dictionary<ConfigKitType, ClientKit> kitMap = new Dictionary<ConfigKitType, ClientKit>(kitsCount);

        foreach (var kit in configTeamKit.configKit)
        {
            var clientKit = CreateClientKit(kit);
            // A duplicate kit type within one team makes Add throw.
            kitMap.Add(kit.type, clientKit);
        }

        clientTeamKit.ClientKits = kitMap;
        return clientTeamKit;
    }

    private static ClientKit CreateClientKit(ConfigKit configKit)
    {
        var clientKit = new ClientKit();

        int kitsPieceCount = configKit.configKitPiece.Count;
        Dictionary<ConfigKitHotspotsType, ClientKitPiece> kitPieceMap =
                              new Dictionary<ConfigKitHotspotsType, ClientKitPiece>(kitsPieceCount);

        foreach (var kitPiece in configKit.configKitPiece)
        {
            var clientKitPiece = CreateClientKitPiece(kitPiece);
            // Pieces are keyed by their type, so two pieces of the same type in one kit make Add
            // throw.
            kitPieceMap.Add(kitPiece.type, clientKitPiece);
        }

        clientKit.ClientKitPieces = kitPieceMap;
        return clientKit;
    }

    private static ClientKitPiece CreateClientKitPiece(ConfigKitPiece configKitPiece)
    {
        var clientKitPiece = new ClientKitPiece();

        int kitHotSpotCount = configKitPiece.configKitHotspot.Count;
        Dictionary<ConfigKitHotspotType, ClientKitHotspot> kitHotSpotMap =
                              new Dictionary<ConfigKitHotspotType, ClientKitHotspot>(kitHotSpotCount);

        foreach (var kitHotSpot in configKitPiece.configKitHotspot)
        {
            var clientKitHotSpot = CreateClientKitHotspot(kitHotSpot);
            // Hotspots are keyed by their name field, which has type ConfigKitHotspotType, and
            // duplicates throw.
            kitHotSpotMap.Add(kitHotSpot.name, clientKitHotSpot);
        }

        clientKitPiece.ClientKitHotspots = kitHotSpotMap;

        return clientKitPiece;
    }

    private static ClientKitHotspot CreateClientKitHotspot(ConfigKitHotspot configKitHotspot)
    {
        // Produces a new ClientKitHotspot holding the config hotspot's top, left, bottom and right
        // values.
        var clientKitHotSpot = new ClientKitHotspot
        {
            bottom = configKitHotspot.bottom,
            left = configKitHotspot.left,
            right = configKitHotspot.right,
            top = configKitHotspot.top,
        };

        return clientKitHotSpot;
    }
}
