/*
 * Uploads and deletes blobs in one fixed Azure Storage container, using the BlobStorage connection
 * string read once from configuration. Each call parses that string and builds a new client, so
 * nothing is cached between calls.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Calvetro.Club.Domain.Helpers;

public class BlobStorage
{
    readonly string CONNECTION_STRING;
    const string CONTAINER = "calvetro-club";

    public BlobStorage(IConfiguration config)
    {
        CONNECTION_STRING = config.GetConnectionString("BlobStorage");
    }

    CloudBlobClient GetBlobClient => CloudStorageAccount.Parse(CONNECTION_STRING).CreateCloudBlobClient();

    /// <summary>
    /// Writes the bytes under blobName, replacing any blob of that name, and returns the blob's
    /// absolute URI.
    /// </summary>
    public async Task<string> SetBlobByName(string blobName, byte[] bytes)
    {
        var blobClient = GetBlobClient;
        var container = blobClient.GetContainerReference(CONTAINER);
        var blockBlob = container.GetBlockBlobReference(blobName);
        using (var stream = new MemoryStream(bytes)) { await blockBlob.UploadFromStreamAsync(stream); }
        return blockBlob.Uri.ToString();
    }

    /// <summary>
    /// Snapshots are deleted together with the blob; a missing blob makes DeleteAsync throw, and
    /// the catch rethrows it unchanged.
    /// </summary>
    public async Task DeleteBlob(string blobName)
    {
        try
        {
            await GetBlobClient.GetContainerReference(CONTAINER)
                               .GetBlockBlobReference(blobName)
                               .DeleteAsync(DeleteSnapshotsOption.IncludeSnapshots, null, null, null);
        }
        catch (Exception)
        {
            throw;
        }
    }
}
