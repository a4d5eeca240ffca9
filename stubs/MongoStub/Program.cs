// Stand-in for a MongoDB server, for this project's runs and tests: no mongod can be had on these
// machines. It listens on 127.0.0.1 (port from the first argument, 27017 by default), speaks the part
// of the wire protocol that MongoDB.Driver 3.14 uses (the OP_QUERY handshake and OP_MSG), and keeps
// documents in memory by database and collection. It answers hello, insert, find (equality, $eq, $in
// and $and filters, skip and limit) and endSessions; any other command gets a CommandNotFound error.
using System.Net;
using System.Net.Sockets;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
var port = args.Length > 0 ? int.Parse(args[0]) : 27017;
var collections = new Dictionary<string, List<BsonDocument>>();
var nextRequestId = 0;

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"MongoDB stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using var _ = client;
    var stream = client.GetStream();
    var header = new byte[16];
    try
    {
        while (true)
        {
            await stream.ReadExactlyAsync(header);
            var body = new byte[BitConverter.ToInt32(header, 0) - 16];
            await stream.ReadExactlyAsync(body);
            var requestId = BitConverter.ToInt32(header, 4);
            var opCode = BitConverter.ToInt32(header, 12);
            if (opCode == OpQuery)
            {
                // flags, collection name, numberToSkip, numberToReturn, then the command.
                var position = Array.IndexOf(body, (byte)0, 4) + 9;
                var reply = Run(Document(body, position), "admin");
                var prefix = new byte[20];
                BitConverter.GetBytes(1).CopyTo(prefix, 16);
                await Send(stream, requestId, OpReply, prefix, reply);
            }
            else if (opCode == OpMsg)
            {
                var flags = BitConverter.ToUInt32(body, 0);
                var end = body.Length - ((flags & 1) != 0 ? 4 : 0);
                BsonDocument command = null!;
                var sequences = new Dictionary<string, BsonArray>();
                for (var position = 4; position < end;)
                {
                    var kind = body[position++];
                    var size = BitConverter.ToInt32(body, position);
                    if (kind == 0)
                    {
                        command = Document(body, position);
                    }
                    else
                    {
                        var nameEnd = Array.IndexOf(body, (byte)0, position + 4);
                        var documents = new BsonArray();
                        for (var next = nameEnd + 1; next < position + size; next += BitConverter.ToInt32(body, next))
                        {
                            documents.Add(Document(body, next));
                        }
                        sequences[Encoding.UTF8.GetString(body, position + 4, nameEnd - position - 4)] = documents;
                    }
                    position += size;
                }
                foreach (var (name, documents) in sequences)
                {
                    command[name] = documents;
                }
                var reply = Run(command, command.GetValue("$db", "admin").AsString);
                if ((flags & 2) == 0)
                {
                    await Send(stream, requestId, OpMsg, new byte[5], reply);
                }
            }
            else
            {
                return;
            }
        }
    }
    catch (Exception exception) when (exception is EndOfStreamException or IOException)
    {
    }
}

BsonDocument Document(byte[] buffer, int position) =>
    BsonSerializer.Deserialize<BsonDocument>(new MemoryStream(buffer, position, BitConverter.ToInt32(buffer, position)));

async Task Send(NetworkStream stream, int responseTo, int opCode, byte[] prefix, BsonDocument reply)
{
    var document = reply.ToBson();
    var message = new MemoryStream();
    var writer = new BinaryWriter(message);
    writer.Write(16 + prefix.Length + document.Length);
    writer.Write(Interlocked.Increment(ref nextRequestId));
    writer.Write(responseTo);
    writer.Write(opCode);
    writer.Write(prefix);
    writer.Write(document);
    await stream.WriteAsync(message.ToArray());
}

BsonDocument Run(BsonDocument command, string database)
{
    var name = command.GetElement(0).Name;
    try
    {
        switch (name)
        {
            case "hello":
            case "isMaster":
            case "ismaster":
                // Every connection is told connectionId 1 here, where MongoDB gives each
                // connection its own id.
                return new BsonDocument
                {
                    { "helloOk", true }, { "isWritablePrimary", true }, { "ismaster", true },
                    { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 },
                    { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                    { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", 1 },
                    { "minWireVersion", 0 }, { "maxWireVersion", 21 }, { "readOnly", false }, { "ok", 1 }
                };
            case "insert":
                var inserted = command["documents"].AsBsonArray.Select(document => document.AsBsonDocument).ToList();
                lock (collections)
                {
                    // Documents are stored as sent here: no _id is added and a duplicate _id is
                    // not rejected, while MongoDB adds an _id and fails a duplicate key.
                    Collection(database, command[0].AsString).AddRange(inserted);
                }
                return new BsonDocument { { "n", inserted.Count }, { "ok", 1 } };
            case "find":
                var filter = command.GetValue("filter", new BsonDocument()).AsBsonDocument;
                List<BsonDocument> found;
                lock (collections)
                {
                    found = Collection(database, command[0].AsString).Where(document => Matches(document, filter)).ToList();
                }
                // Sort, projection and batchSize are ignored and every match goes into firstBatch
                // with cursor id 0, unlike MongoDB, which applies them and can leave a cursor open
                // for getMore.
                var page = found.Skip(command.GetValue("skip", 0).ToInt32());
                var limit = Math.Abs(command.GetValue("limit", 0).ToInt32());
                var batch = new BsonArray(limit > 0 ? page.Take(limit) : page);
                return new BsonDocument
                {
                    { "cursor", new BsonDocument { { "firstBatch", batch }, { "id", 0L }, { "ns", $"{database}.{command[0].AsString}" } } },
                    { "ok", 1 }
                };
            case "endSessions":
                return new BsonDocument("ok", 1);
            default:
                return Error($"no such command: '{name}'", 59, "CommandNotFound");
        }
    }
    catch (NotSupportedException exception)
    {
        return Error(exception.Message, 2, "BadValue");
    }
}

BsonDocument Error(string message, int code, string codeName) =>
    new BsonDocument { { "ok", 0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };

List<BsonDocument> Collection(string database, string name)
{
    var key = $"{database}.{name}";
    if (!collections.TryGetValue(key, out var documents))
    {
        collections[key] = documents = new List<BsonDocument>();
    }
    return documents;
}

// Fields are looked up only at the top level and compared whole, so dotted paths and matching one
// element of an array field do not work as in MongoDB.
bool Matches(BsonDocument document, BsonDocument filter) =>
    filter.All(element => element.Name == "$and"
        ? element.Value.AsBsonArray.All(part => Matches(document, part.AsBsonDocument))
        : Satisfies(document.GetValue(element.Name, BsonNull.Value), element.Value));

bool Satisfies(BsonValue value, BsonValue condition) =>
    condition is BsonDocument operators && operators.ElementCount > 0 && operators.GetElement(0).Name.StartsWith('$')
        ? operators.All(op => op.Name switch
        {
            "$eq" => value.Equals(op.Value),
            "$in" => op.Value.AsBsonArray.Contains(value),
            _ => throw new NotSupportedException($"unsupported query operator: {op.Name}")
        })
        : value.Equals(condition);
