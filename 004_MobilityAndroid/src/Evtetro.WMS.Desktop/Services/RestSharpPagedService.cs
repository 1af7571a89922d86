/*
 * Drives a paged download: each response is appended to shared state and reported through an event
 * and the success callback, then either leads to the next page or ends the load. LoadAllPages
 * creates the state and calls ContinueLoadPages, whose asynchronous request calls back into
 * ResponseHandler. After a full page that handler loops back, unless OnDemandLoading is set, in
 * which case LoadNextPage resumes from the saved state. StopLoading is checked at each step.
 */
using System;
using System.Collections.Generic;
using Evtetro.WMS.Desktop.Utilities;
using Stopwatch = System.Diagnostics.Stopwatch;
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.Services
{
    public abstract class RestSharpPagedService<T> : RestSharpServiceBase where T : new()
    {
        Stopwatch stopwatch;
        double _elapsed;
        public delegate void FinishedDownloadingPages();
        public delegate void PagedLoadingEvent(object sender, PagedLoadingEventArgs e);
        public event FinishedDownloadingPages eventFinishedDownloadingPages;
        public event PagedLoadingEvent eventPagedLoading;
        /// <summary>
        /// Set only after a full page and cleared at the last page, so LoadNextPage does nothing
        /// before the first full page or after the load finishes.
        /// </summary>
        private PaggedServiceState<T> _state;

        protected abstract void ProcItems(IEnumerable<T> items);

        private String _serviceName = "";

        public RestSharpPagedService()
        {
            _serviceName = "RestSharpPagedService";
        }

        public RestSharpPagedService(String serviceName)
        {
            _serviceName = serviceName;
        }

        public Int32 TotalCount
        {
            get;
            set;
        }

        public Int32 CurrentCount
        {
            get;
            private set;
        }

        public Boolean OnDemandLoading
        {
            get;
            set;
        }

        public Boolean StopLoading
        {
            get;
            set;
        }

        protected void LoadAllPages(PagedUriBuilder builder, Action<List<T>> success, Action<Exception> error)
        {
            this.stopwatch = Stopwatch.StartNew();
            Evtetro.Common.LogWriterClass.WriteLog(this._serviceName, "Start loading all pages", builder.GetUri().ToString());
            var state = new PaggedServiceState<T>(builder, success, error);

            // This class never clears StopLoading, so once it is true LoadAllPages and
            // LoadNextPage do nothing until a caller sets it false.
            if (!StopLoading)
            { ContinueLoadPages(state); }
        }

        public void LoadNextPage()
        {
            if (this._state != null && !StopLoading)
            { ContinueLoadPages(this._state); }
        }

        void ContinueLoadPages(PaggedServiceState<T> state)
        {
            if (state.Builder.CurrentPage > 0)
                Evtetro.Common.LogWriterClass.WriteLog(this._serviceName, string.Format("Loading page {0}  Starting Timer: {1}ms ", state.Builder.CurrentPage, this.stopwatch.ElapsedMilliseconds), "");
            this._elapsed = this.stopwatch.ElapsedMilliseconds;

            if (StopLoading)
            { return; }

            // Only state.OnError is passed for failures, so on that path nothing here stops the
            // stopwatch or raises eventFinishedDownloadingPages.
            this.ExecuteAsynFor<ResultsSet<T>>(state.Builder, r => ResponseHandler(r, state), state.OnError);
        }

        protected virtual void ResponseHandler(ResultsSet<T> response, PaggedServiceState<T> state)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.NotNull(response, "");
            Evtetro.WMS.Desktop.Utilities.Assert.NotNull(state, "");

            // A stop during the request discards this page: no records are added, no callback runs
            // and no finished event is raised.
            if (StopLoading)
            { return; }

            var list = response.RecordList;
            ProcItems(list);
            state.Items.AddRange(list);
            this.CurrentCount = state.Items.Count;

            // TotalCount comes from the first page only, so a load started at a later page keeps
            // the previous TotalCount.
            if (state.Builder.CurrentPage == 0)
            { this.TotalCount = response.TotalRecords; }

            var delta = this.stopwatch.ElapsedMilliseconds - _elapsed;
            Evtetro.Common.LogWriterClass.WriteLog(this._serviceName, string.Format("Loaded page {0}\n in {1}ms Current Records: {2}\n Total Records: {3}\n Server Time: {4}", state.Builder.CurrentPage.ToString(), delta, this.CurrentCount, this.TotalCount, response.Status.ExecuteTime), "Timer: " + this.stopwatch.ElapsedMilliseconds.ToString());

            if (this.eventPagedLoading != null)
            { this.eventPagedLoading(this, new PagedLoadingEventArgs(this.CurrentCount, this.TotalCount)); }

            // A full page means another may follow. With PageSize 50, pages of 50, 50 and 20 give
            // three success calls and finish at the third. Pages of 50 and 50 need a third
            // request, which returns an empty list that is still passed to success before
            // finishing.
            if (list.Count > 0 && list.Count >= response.PageSize && !StopLoading)
            {
                // success gets only this page's list, while the running total lives in
                // state.Items. The builder is shared with the state, so the next request reads the
                // incremented page.
                state.OnSuccess(list);
                state.Builder.CurrentPage += 1;
                this._state = state;
                if (!this.OnDemandLoading)
                {
                    ContinueLoadPages(state);
                }
            }
            else
            {
                state.OnSuccess(list);
                this._state = null;
                this.stopwatch.Stop();
                Evtetro.Common.LogWriterClass.WriteLog(this._serviceName, string.Format("Time to load all pages: {0}ms", this.stopwatch.ElapsedMilliseconds), "");
                if (this.eventFinishedDownloadingPages != null)
                {
                    this.eventFinishedDownloadingPages();
                }
            }
        }
    }
}
