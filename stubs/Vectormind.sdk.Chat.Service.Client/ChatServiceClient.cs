// Stand-in for the chat service's client SDK, which no registry here serves: only what clsAskBen
// calls, over the HttpClient it hands in, with JSON by Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Vectormind.sdk.Chat.Service.Client.Auth;
using Vectormind.sdk.Chat.Service.Client.Dtos;
using Vectormind.sdk.Chat.Service.Client.Utils;

namespace Vectormind.sdk.Chat.Service.Client.Utils
{
    public class ApiSettings
    {
        public string BaseUrl { get; set; }
    }

    public class SourceDocumentSettings
    {
        public string SourceId { get; set; }
        public string ProjectId { get; set; }
        public string ParentId { get; set; }
    }
}

namespace Vectormind.sdk.Chat.Service.Client.Dtos
{
    public class MessageForCreationDto
    {
        public string Content { get; set; }
        public string ContentType { get; set; }
        public string MessageType { get; set; }
        public Guid BotId { get; set; }
        public string ExternalUserId { get; set; }
    }

    public class MessageDto
    {
        public Guid Id { get; set; }
        public Guid? ThreadId { get; set; }
        public string Content { get; set; }
    }

    public class SourceDocumentForFileUploadDto
    {
        public string SourceId { get; set; }
        public string ProjectId { get; set; }
        public string ParentId { get; set; }
        public string FilePath { get; set; }
    }
}

namespace Vectormind.sdk.Chat.Service.Client.Auth
{
    public class OAuth2Config
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TokenEndpoint { get; set; }
        public string Scope { get; set; }
    }

    /// <summary>Gets access tokens by the client-credentials grant.</summary>
    public class OAuth2TokenService
    {
        private readonly HttpClient httpClient;
        private readonly OAuth2Config config;

        public OAuth2TokenService(HttpClient httpClient, OAuth2Config config)
        {
            this.httpClient = httpClient;
            this.config = config;
        }

        public async Task<string> GetAccessTokenAsync()
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "client_credentials",
                ["client_id"] = config.ClientId,
                ["client_secret"] = config.ClientSecret,
                ["scope"] = config.Scope,
            });
            var response = await httpClient.PostAsync(config.TokenEndpoint, form);
            response.EnsureSuccessStatusCode();
            return (string)JObject.Parse(await response.Content.ReadAsStringAsync())["access_token"];
        }
    }
}

namespace Vectormind.sdk.Chat.Service.Client
{
    /// <summary>
    /// Calls to the chat service. Every request carries a bearer token, and a status that isn't
    /// success throws.
    /// </summary>
    public class ApiClient
    {
        private readonly HttpClient httpClient;
        private readonly ApiSettings settings;
        private readonly OAuth2TokenService tokenService;

        public ApiClient(HttpClient httpClient, ApiSettings settings, OAuth2TokenService tokenService)
        {
            this.httpClient = httpClient;
            this.settings = settings;
            this.tokenService = tokenService;
        }

        public async Task<MessageDto> AddMessageAsync(MessageForCreationDto message)
        {
            return JsonConvert.DeserializeObject<MessageDto>(await PostAsync("messages", message));
        }

        public Task RateMessageAsync(Guid messageId, string rating)
        {
            return PostAsync(string.Format("messages/{0}/rating", messageId), new { rating });
        }

        /// <summary>
        /// Splits the file's text into chunks at blank lines and returns them; only when upload is
        /// true are they also sent to the service.
        /// </summary>
        public async Task<List<string>> UploadSourceDocument(SourceDocumentForFileUploadDto sourceDocument, bool upload)
        {
            var chunks = Regex.Split(File.ReadAllText(sourceDocument.FilePath), @"\n\s*\n")
                .Select(chunk => chunk.Trim()).Where(chunk => chunk != string.Empty).ToList();
            if (upload)
            {
                await PostAsync("sourcedocuments", new
                {
                    sourceDocument.SourceId,
                    sourceDocument.ProjectId,
                    sourceDocument.ParentId,
                    FileName = Path.GetFileName(sourceDocument.FilePath),
                    Chunks = chunks,
                });
            }
            return chunks;
        }

        private async Task<string> PostAsync(string path, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, settings.BaseUrl.TrimEnd('/') + "/" + path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"),
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await tokenService.GetAccessTokenAsync());
            var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
    }
}
