using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Native
{
    /// <summary>
    /// Interface for Chat message item
    /// </summary>
	public interface IChatMessageItem
	{
		/// <summary>
		/// The names.
		/// </summary>
		string Names
		{
			get;
			set;
		}

		/// <summary>
		/// Message for the chat.
		/// </summary>
		string Message
		{
			get;
			set;
		}

		/// <summary>
		/// The created date.
		/// </summary>
		DateTime CreatedDate
		{
			get;
			set;
		}

		/// <summary>
		/// The avatar image.
		/// </summary>
		ImageSource Avatar
		{
			// Typed as Xamarin.Forms ImageSource, tying implementers to that library.
			get;
			set;
		}

      /// <summary>
      /// A plain string; the interface fixes no format for the group.
      /// </summary>
      string GroupOfUsers
      {
         get;
         set;
      }
	}
}
