/*
 * Holds the parameters of an app request in one immutable struct. Its three constructors choose
 * how recipients are targeted: by an explicit To list with an action type and object ID, by
 * filters, exclusions and a recipient cap with an action type and object ID, or by message with
 * any of these optional. Fields a constructor does not take are set to null, while Data and Title
 * default to "".
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts
{
	public struct AppRequestParameters
	{
		/// <summary>
		/// Sets To only, leaving Filters, ExcludeIds and MaxRecipients null.
		/// </summary>
		public AppRequestParameters(string message, string actionType, string objectId, IEnumerable<string> to, string data = "", string title = "")
		{
			Message = message;
			ActionType = actionType;
			ObjectId = objectId;
			To = to;
			Filters = null;
			ExcludeIds = null;
			MaxRecipients = null;
			Data = data;
			Title = title;
		}

		/// <summary>
		/// Leaves To null and targets recipients through the optional filters, excluded IDs and
		/// recipient cap.
		/// </summary>
		public AppRequestParameters(string message, string actionType, string objectId, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "")
		{
			Message = message;
			ActionType = actionType;
			ObjectId = objectId;
			To = null;
			Filters = filters;
			ExcludeIds = excludeIds;
			MaxRecipients = maxRecipients;
			Data = data;
			Title = title;
		}

        /// <summary>
        /// Leaves ActionType and ObjectId null, while every targeting field stays optional.
        /// </summary>
        public AppRequestParameters(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "")
		{
			Message = message;
			ActionType = null;
			ObjectId = null;
            To = to;
			Filters = filters;
			ExcludeIds = excludeIds;
			MaxRecipients = maxRecipients;
			Data = data;
			Title = title;
		}

		public readonly string Message;

		public readonly string ActionType;

		public readonly string ObjectId;

		public readonly IEnumerable<object> Filters;

		public readonly IEnumerable<string> ExcludeIds;

        public readonly IEnumerable<string> To;

		public readonly int? MaxRecipients;

		public readonly string Data;

		public readonly string Title;
	}
}
