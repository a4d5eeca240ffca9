/*
 * Configures and runs an ASP.NET Core minimal API that answers GET requests for collections, token
 * sales and transfers, owner names and token names. Services are registered first: a singleton SQL
 * connection helper and a singleton MongoDB database, then repositories and the services built on
 * them, each scoped to one request. Each endpoint binds its route and query values, resolves one
 * service from the request scope and returns that service's result as JSON. All registrations must
 * come before Build, after which the endpoints are mapped and Run starts listening.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MongoDB.Driver;
using System.Linq;
using System.Text.Json.Serialization;
using WelbeRex.Core.Infrastructure.BusinessLogic.Configuration;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.BusinessLogic.Services;
using WelbeRex.Core.Infrastructure.Mongo;
using WelbeRex.Core.Infrastructure.SQL;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddAutoMapper(typeof(MappingProfile));
builder.Services.AddSingleton<ISQLConnectionHelper, SQLConnectionHelper>();
// The factory runs once, on first resolution, and every Mongo repository receives this same
// IMongoDatabase through its constructor.
builder.Services.AddSingleton(_ =>
{
    // The database name is read from the MongoDb connection string itself, so that string has to
    // name the database as well as the server.
    var mongoUrl = MongoUrl.Create(builder.Configuration.GetConnectionString("MongoDb"));
    return new MongoClient(mongoUrl).GetDatabase(mongoUrl.DatabaseName);
});

// Scoped lifetime gives each request its own repository instances, while all of them share the
// singleton connection helper and database.
builder.Services.AddScoped<ICollectionConfigurationRepository, CollectionConfigurationRepository>();
builder.Services.AddScoped<IMarketplaceRepository, MarketplaceRepository>();
builder.Services.AddScoped<IOwnerNameLookupRepository, OwnerNameLookupRepository>();
builder.Services.AddScoped<ISalesRepository, SalesRepository>();
builder.Services.AddScoped<ILogTransfersRepositoryV3, LogTransfersRepositoryV3>();
builder.Services.AddScoped<ILogSalesRepositoryV2, LogSalesRepositoryV2>();
builder.Services.AddScoped<ILogTransfersRepositoryV2, LogTransfersRepositoryV2>();
builder.Services.AddScoped<ICryptosRepository, CryptosRepository>();

builder.Services.AddScoped<ICollectionsService, CollectionsService>();
builder.Services.AddScoped<ICollectionTokenSalesService, CollectionTokenSalesService>();
builder.Services.AddScoped<ICollectionTokenTransfersService, CollectionTokenTransfersService>();
builder.Services.AddScoped<IOwnerNameLookupService, OwnerNameLookupService>();
builder.Services.AddScoped<ITokensNamesService, TokensNamesService>();

// Enums are written and read by member name, so CollectionType.Product appears in JSON as
// "Product" rather than 2.
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));

var app = builder.Build();

// offset and limit are required integer query values, so a request without them is rejected with a
// 400. An omitted isShow passes true, and the other filters pass null.
app.MapGet("/collections", (ICollectionsService service, int offset, int limit, string? blockchainId, string? contractAddress, int? databaseTypeId, bool? isShow = true) =>
    service.GetCollectionsWithAddressAsync(offset, limit, blockchainId, contractAddress, databaseTypeId, isShow));

// Only the two parts of the service's result are returned, serialised under the camel-case names
// "collection" and "type".
app.MapGet("/collections/{collectionId}", async (ICollectionsService service, string collectionId, bool? isShow = true) =>
{
    var result = await service.GetCollectionAndTypeWithAddressByCollectionIdAsync(collectionId, isShow);
    return new { result.Collection, result.Type };
});

// Returns the same two-part shape as the route above, but from the service call that does not
// include contract addresses.
app.MapGet("/collections/{collectionId}/configuration", async (ICollectionsService service, string collectionId, bool? isShow = true) =>
{
    var result = await service.GetCollectionAndTypeByCollectionIdAsync(collectionId, isShow);
    return new { result.Collection, result.Type };
});

// The literal segment "shown" outranks the {collectionId} template, so /collections/shown reaches
// this handler and is not read as a collection id. The same holds for "v2-shown" below.
app.MapGet("/collections/shown", (ICollectionsService service, int? databaseTypeId, string? platform) =>
    service.GetIsShowCollectionListAsync(databaseTypeId, platform));

app.MapGet("/collections/v2-shown", (ICollectionsService service) => service.GetV2ShownCollectionsAsync());

// When absent from the query string, overrideIsShow defaults to false and address to null.
app.MapGet("/collections/{collectionId}/tokens/{tokenId}/sales", (ICollectionTokenSalesService service, string collectionId, string tokenId, bool overrideIsShow = false, string? address = null) =>
    service.GetSalesAsync(collectionId, tokenId, overrideIsShow, address));

app.MapGet("/collections/{collectionId}/tokens/{tokenId}/transfers", (ICollectionTokenTransfersService service, string collectionId, string tokenId, bool overrideIsShow = false, string? address = null) =>
    service.GetTransfersAsync(collectionId, tokenId, overrideIsShow, address));

// addresses binds from repeated query keys, e.g. ?addresses=a&addresses=b gives ["a","b"]. Without
// a platform value the service method that takes no platform is called.
app.MapGet("/owners/names", (IOwnerNameLookupService service, string[] addresses, string? platform) =>
    platform is null
        ? service.GetUserNamesByAddresses(addresses.ToList())
        : service.GetUserNamesByAddressesAndPlatform(addresses.ToList(), platform));

// The service takes the contract addresses first and the token id second, the reverse of how they
// appear in the request.
app.MapGet("/tokens/{tokenId}/name", (ITokensNamesService service, string tokenId, string[] contractAddresses) =>
    service.GetTokenName(contractAddresses, tokenId));

// Run blocks, serving requests until the host shuts down.
app.Run();
