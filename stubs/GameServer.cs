// Stand-in for the game server, which is not rebuilt: it keeps and prints each request the client
// sends, and answers a join with the room-enter JSON the host set for that room id.
using System;
using System.Collections.Generic;

public class ServerRequest
{
    public string Command;
    public string[] Values;
}

public static class GameServer
{
    public static readonly List<ServerRequest> Requests = new List<ServerRequest>();
    private static readonly Dictionary<string, string> rooms = new Dictionary<string, string>();

    public static void SetRoom(string roomId, string roomEnterJson)
    {
        rooms[roomId] = roomEnterJson;
    }

    // For "JoinRoom" (values: gameId, roomId, ...) returns the JSON set for the room, else null.
    public static string Send(string command, params string[] values)
    {
        Requests.Add(new ServerRequest { Command = command, Values = values });
        Console.Out.WriteLine("server <- " + command + " " + string.Join(" ", values));
        if (command == "JoinRoom" && values.Length > 1 && rooms.TryGetValue(values[1], out string json))
        {
            return json;
        }
        return null;
    }
}
