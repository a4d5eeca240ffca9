/*
 * Base for MongoDB entities; Id is a string in C# but stored as an ObjectId.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace WelbeRex.Core.Infrastructure.Domain.V2
{
    public class BaseEntityV2
    {
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }
    }
}
