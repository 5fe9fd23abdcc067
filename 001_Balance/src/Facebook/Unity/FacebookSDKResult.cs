using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Result interface implement by all Unity SDK data types.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error from FB SDK.</value>
        string Error
        {
            // A result can carry an error, a cancellation or data. Test Error and Cancelled before
            // reading the data members.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this Facebook.Unity.IResult was cancelled.
        /// </summary>
        /// <value><c>true</c> if cancelled; otherwise, <c>false</c>.</value>
        bool Cancelled
        {
            get;
        }

        /// <summary>
        /// Gets the Facebook result in dictionary format, or empty dictionary.
        /// </summary>
        /// <value>The Facebook result dictionary.</value>
        IDictionary<string, object> ResultDictionary
        {
            // The summary promises an empty dictionary rather than null, so enumerating it needs
            // no null check.
            get;
        }

        /// <summary>
        /// Gets the raw result from Facebook SDK
        /// </summary>
        /// <value>The raw result.</value>
        string RawResult
        {
            get;
        }
    }

    /// <summary>
    /// Result interface implement by Access Token data types.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets an Facebook.Unity.AccessToken for making authenticated server requests.
        /// </summary>
        /// <value>An Facebook.Unity.AccessToken for making authenticated server requests.</value>
        AccessToken AccessToken
        {
            // Login and refresh results each declare AccessToken with no shared interface between
            // them, so code that accepts either must branch on type.
            get;
        }
    }

    /// <summary>
    /// Result interface implement by AppInvite data types.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL for the link the call returned.</value>
        /// <remarks>
        /// The "url" originally passed to Facebook.Unity.FacebookLegacyUnityPlatform#FetchDeferredAppLink.
        /// This is the URL received by your App for the link click.
        /// </remarks>
        string Url
        {
            get;
        }

        /// <summary>
        /// Gets the target URL for the link.
        /// </summary>
        /// <value>The target URL for the link.</value>
        string TargetUrl
        {
            get;
        }

        /// <summary>
        /// Gets the ref for the link, <c>null</c> if it does not exist.
        /// </summary>
        /// <value>The ref.</value>
        string Ref
        {
            // Unlike Url and TargetUrl, Ref and Extras are documented as possibly null; guard both
            // before use.
            get;
        }

        /// <summary>
        /// Gets the extras, <c>null</c> if it does not exist.
        /// </summary>
        /// <value>The extras.</value>
        IDictionary<string, object> Extras
        {
            get;
        }
    }

    /// <summary>
    /// Result interface implement by AppRequest data types.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the requestID
        /// </summary>
        /// <value>The requestID</value>
        /// <remarks>
        /// The "requestID" for the app request.
        /// </remarks>
        string RequestID
        {
            get;
        }

        /// <summary>
        /// Gets the list of string 'To'
        /// </summary>
        /// <value>The list of string 'To'</value>
        /// <remarks>
        /// The list of string 'To' user Ids of users the app request was sent to.
        /// </remarks>
        IEnumerable<string> To
        {
            get;
        }
    }

    /// <summary>
    /// Result interface implemented by Graph API calls.
    /// </summary>
    /// <remarks>
    /// Graph API results do not parse their responses into dictionaries but present the JSON string as Facebook.Unity.IResult#RawResult.
    /// </remarks>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets a list built of the response JObject
        /// </summary>
        /// <value>The result list.</value>
        IList<object> ResultList
        {
            // Graph results leave ResultDictionary unparsed, so read the data from RawResult or
            // ResultList instead.
            get;
        }

        /// <summary>
        /// Gets the texture.
        /// </summary>
        /// <value>The texture.</value>
        Texture2D Texture
        {
            get;
        }
    }

    /// <summary>
    /// Result interface implement by group create data types.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group id.
        /// </summary>
        /// <value>A facebook group Id.</value>
        string GroupId
        {
            get;
        }
    }

    /// <summary>
    /// Internal to the SDK; game code sees results only through IResult and its public subtypes.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }

    /// <summary>
    /// Result interface implement by Login data types.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets an Facebook.Unity.AccessToken for making authenticated server requests.
        /// </summary>
        /// <value>An Facebook.Unity.AccessToken for making authenticated server requests.</value>
        AccessToken AccessToken
        {
            get;
        }
    }

    /// <summary>
    /// Result interface implement by Share data types.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post id or request id from the call. This will be empty when the call didn't
        /// succeed.
        /// </summary>
        /// <value>The post id.</value>
        string PostId
        {
            // Empty on failure, per the summary, so an empty PostId is not an id worth storing.
            get;
        }
    }
}
