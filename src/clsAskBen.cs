using System;
using Vectormind.sdk.Chat.Service.Client;
using Vectormind.sdk.Chat.Service.Client.Auth;
using Vectormind.sdk.Chat.Service.Client.Dtos;
using Vectormind.sdk.Chat.Service.Client.Utils;
using MelvinixDataLib;
using System.Configuration;
using Melvinix;
using System.Threading.Tasks;
using System.IO;


namespace SyleNo
{
    /// <summary>
    /// Calls to the bot service. Each call builds its own HTTP clients and token service, so
    /// nothing is shared between calls.
    /// </summary>
    public static class clsAskBen
    {
        /// <summary>
        /// Read from appSettings on every call. A missing key leaves its field null. The scope is
        /// always "API".
        /// </summary>
        public static ClientConfig GetConfig()
        {
            ClientConfig clientConfig = new ClientConfig();
            clientConfig.clientId = ConfigurationManager.AppSettings["OAuth2Config.ClientId"];
            clientConfig.clientSecret = ConfigurationManager.AppSettings["OAuth2Config.ClientSecret"];
            clientConfig.tokenEndpoint = ConfigurationManager.AppSettings["OAuth2Config.TokenEndpoint"];
            clientConfig.scope = "API";
            clientConfig.audience = ConfigurationManager.AppSettings["OAuth2Config.Audience"];
            clientConfig.baseUrl = ConfigurationManager.AppSettings["ApiSettings.BaseUrl"];
            clientConfig.sourceId = ConfigurationManager.AppSettings["SourceDocumentSettings.SourceId"];
            clientConfig.projectId = ConfigurationManager.AppSettings["SourceDocumentSettings.ProjectId"];
            clientConfig.parentId = ConfigurationManager.AppSettings["SourceDocumentSettings.ParentId"];
            clientConfig.botId = ConfigurationManager.AppSettings["ApiSettings.BotId"];

            return clientConfig;
        }

        /// <summary>
        /// Returns only the reply text, or "Error: " followed by the exception message. Failures
        /// from the service never escape as exceptions.
        /// </summary>
        public static async Task<string> AskBen(string Message)
        {
            string response = "";
            ClientConfig conf = GetConfig();

            var oauth2Config = new OAuth2Config
            {
                ClientId = conf.clientId,
                ClientSecret = conf.clientSecret,
                TokenEndpoint = conf.tokenEndpoint,
                Scope = conf.scope,
            };

            var apiConfig = new ApiSettings
            {
                BaseUrl = conf.baseUrl,
            };

            // Separate clients for the token endpoint and the API. Both are disposed when this
            // call ends.
            using (var oAuthHttpClient = new System.Net.Http.HttpClient())
            {
                using (var apiHttpClient = new System.Net.Http.HttpClient())
                {
                    var oAuth2TokenService = new OAuth2TokenService(oAuthHttpClient, oauth2Config);
                    var apiClient = new ApiClient(apiHttpClient, apiConfig, oAuth2TokenService);

                    try
                    {
                        // ExternalUserId joins the logged-in user name and the branch code with
                        // "-", identifying the staff member at a branch.
                        var newMessage = new MessageForCreationDto
                        {
                            Content = Message,
                            ContentType = "PlainText",
                            MessageType = "User",
                            BotId = Guid.Parse(conf.botId),
                            ExternalUserId = Users.GetPubClassUserName() + "-" + Parameters.GetBranchCode(),
                        };

                        var res = await apiClient.AddMessageAsync(newMessage);
                        response = String.Format("{0}", res.Content);
                    }
                    catch (Exception ex)
                    { response = String.Format("Error: {0}", ex.Message); }
                }
            }
            return response;
        }

        /// <summary>
        /// Processes bot interaction
        /// </summary>
        /// <param name="botOperation">Type of bot operation
        /// Possible values::
        /// AddMessage
        /// RateMessage
        /// UploadSourceDocument
        /// </param>
        /// <param name="message">Message to chat with Bot is asking a question. Empty when operation type is other than AddMessage.</param>
        /// <param name="messageId">Message Id used to rate the Message/Response. Empty if operation type is other than RateMessage</param>
        /// <param name="rating">Thumbs Up Positive or Negative. Neutral if operator type is other than RateMessage</param>
        /// <param name="filepath">Source document path is required if SourceDocumentType is other than AddMessage</param>
        /// <param name="uploadFlag">If false, return chunks. If true, parse and persist. If operation type is other than UploadSourceDocument this is ignored.</param>
        /// <returns>Tuple<strong>. 
        /// <para>If AddMessage, item1=string (AI response), item2=Guid (new message Id), item3=Guid (thread Id)</para>
        /// <para>If RateMessage, item1=string (rating operation status), item2=Guid (empty), item3=Guid (empty)</para>
        /// <para>If UploadSourceDocument, item1=string (chunks) when uploadFlag is false or item1=string (upload operation status) when uploadFlag is true. Item2 and  Item3 are Guid.Empty</para>
        /// <para>NOTE: All Guid's will be set to Guid.Empty when bot fails.</para>
        /// </returns>
        public static async Task<Tuple<string, Guid, Guid>> ProcessBotInteraction(BotOperation operationType, string message, Guid messageId, MessageRating rating, string filepath, bool uploadFlag)
        {
            string response = "";
            Guid messId = Guid.Empty;
            Guid threadId = Guid.Empty;
            ClientConfig conf = GetConfig();

            var oauth2Config = new OAuth2Config
            {
                ClientId = conf.clientId,
                ClientSecret = conf.clientSecret,
                TokenEndpoint = conf.tokenEndpoint,
                Scope = conf.scope,
            };

            var apiConfig = new ApiSettings
            {
                BaseUrl = conf.baseUrl,
            };

            using (var oAuthHttpClient = new System.Net.Http.HttpClient())
            {
                using (var apiHttpClient = new System.Net.Http.HttpClient())
                {
                    var oAuth2TokenService = new OAuth2TokenService(oAuthHttpClient, oauth2Config);
                    var apiClient = new ApiClient(apiHttpClient, apiConfig, oAuth2TokenService);
                    try
                    {
                        switch (operationType)
                        {
                            case BotOperation.AddMessage:
                                // Guid.Parse needs ApiSettings.BotId to be present and well
                                // formed. If it is missing or malformed, the call returns an
                                // "Error:" reply without contacting the bot.
                                var newMessage = new MessageForCreationDto
                                {
                                    Content = message,
                                    ContentType = "PlainText",
                                    MessageType = "User",
                                    BotId = Guid.Parse(conf.botId),
                                    ExternalUserId = Users.GetPubClassUserName() + "-" + Parameters.GetBranchCode(),
                                };

                                var res = await apiClient.AddMessageAsync(newMessage);

                                response = res.Content;
                                // ThreadId is nullable. If the service sends none, this cast
                                // throws and the call ends in the catch below, both ids empty.
                                threadId = (Guid)res.ThreadId;
                                messId = res.Id;
                                break;

                            case BotOperation.RateMessage:
                                // Checked before any request, so a bubble without an id never
                                // reaches the service.
                                if (messageId == Guid.Empty)
                                    throw new ArgumentException("Message ID is required for rating.");
                                // The rating goes over the wire as its enum name: "Positive",
                                // "None" or "Negative".
                                await apiClient.RateMessageAsync(messageId, rating.ToString());
                                response = String.Format("Message {0} rated as {1}.", messageId, rating);
                                break;

                            case BotOperation.UploadSourceDocument:
                                // A null or empty path is rejected before any upload is attempted.
                                if (string.IsNullOrEmpty(filepath))
                                    throw new ArgumentException("Source document is required for upload.");
                                var sourceDocumentSettings = new SourceDocumentSettings
                                {
                                    SourceId = conf.sourceId,
                                    ProjectId = conf.projectId,
                                    ParentId = conf.parentId
                                };

                                var sourceDocument = new SourceDocumentForFileUploadDto
                                {
                                    SourceId = sourceDocumentSettings.SourceId,
                                    ProjectId = sourceDocumentSettings.ProjectId,
                                    ParentId = sourceDocumentSettings.ParentId,
                                    FilePath = filepath
                                };
                                var chunks = await apiClient.UploadSourceDocument(sourceDocument, uploadFlag);
                                // Without the upload flag the chunks are the answer, a blank line
                                // between each two.
                                response = uploadFlag ? "Source document uploaded successfully." : string.Join(Environment.NewLine + Environment.NewLine, chunks);
                                break;

                            // Only reached by an undefined value cast into BotOperation.
                            default:
                                response = "Invalid operation specified.";
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        response = String.Format("Error: {0}", ex.Message);
                    }
                }
            }
            return (Tuple.Create(response, messId, threadId));
        }

        /// <summary>
        /// Settings holder filled by GetConfig from appSettings.
        /// </summary>
        public class ClientConfig
        {
            public String clientId { get; set; }
            public string clientSecret { get; set; }
            public string tokenEndpoint { get; set; }
            public string scope { get; set; }
            public string audience { get; set; }
            public string baseUrl { get; set; }
            public string sourceId { get; set; }
            public string projectId { get; set; }
            public string parentId { get; set; }
            public string botId { get; set; }
            public ClientConfig() { }
        }

        public enum BotOperation
        {
            AddMessage,
            RateMessage,
            UploadSourceDocument
        }

        /// <summary>
        /// Sent by name through ToString, so renaming a member changes what the service receives.
        /// </summary>
        public enum MessageRating
        {
            Positive,
            None,
            Negative
        }
    }
}
