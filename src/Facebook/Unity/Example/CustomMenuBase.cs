/*
 * Routes the two login callbacks and the share callback into one private handler. That handler
 * sets Status and LastResponse from the result and logs the response. Subclasses supply
 * ShowBackButton and GetGui.
 */
using UnityEngine;

namespace Facebook.Unity.Example
{
    /// <summary>
    /// Base of the Facebook button classes: keeps the status and the last response of each SDK
    /// call, which the result handlers record.
    /// </summary>
    internal abstract class CustomMenuBase : MonoBehaviour
    {
        protected string Status { get; set; }

        protected string LastResponse { get; set; }

        protected abstract bool ShowBackButton();

        protected abstract void GetGui();

        protected void HandleResultLogin1(IResult result)
        {
            this.HandleResult(result);
        }

        protected void HandleResultLogin2(IResult result)
        {
            this.HandleResult(result);
        }

        protected void HandleResultShare(IResult result)
        {
            this.HandleResult(result);
        }

        /// <summary>
        /// The checks run in the order null, error, cancelled, raw text, and only the first match
        /// applies. A result carrying both an error and Cancelled is therefore reported as an
        /// error.
        /// </summary>
        private void HandleResult(IResult result)
        {
            if (result == null)
            {
                // Null and empty responses change only LastResponse, so Status keeps whatever an
                // earlier call set.
                this.LastResponse = "Null Response\n";
            }
            else if (!string.IsNullOrEmpty(result.Error))
            {
                this.Status = "Error - Check log for details";
                this.LastResponse = "Error Response:\n" + result.Error;
            }
            else if (result.Cancelled)
            {
                this.Status = "Cancelled - Check log for details";
                this.LastResponse = "Cancelled Response:\n" + result.RawResult;
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                this.Status = "Success - Check log for details";
                this.LastResponse = "Success Response:\n" + result.RawResult;
            }
            else
            {
                this.LastResponse = "Empty Response\n";
            }
            Debug.Log(this.LastResponse);
        }
    }
}
