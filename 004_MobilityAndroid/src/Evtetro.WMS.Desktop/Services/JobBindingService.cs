/*
 * Loads job lookups from IssuesService one page at a time into a SortableBindingList and raises
 * eventDataPageLoaded after each page. A count of queued pages, starting at two, drives a do-while
 * loop in LoadQueuedPages, and the first page fetched sets the total count and page count.
 * LoadNextPage adds one page to the queue and starts the loop when none is running. It does
 * nothing until the first page has set _totalPages, so LoadQueuedPages must be called first.
 * Setting ShutDown stops the loop after the current fetch.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Job/product binder
    /// </summary>
    public class JobBindingService
    {  
        public delegate void DataPageLoadedEvent();
        public event DataPageLoadedEvent eventDataPageLoaded;
 
        /// <summary>
        /// Sent to the service as the page size, and also used to derive _totalPages from the total
        /// count.
        /// </summary>
        private const int _pageSize = 20;
        private int _currentPage = 0;
        private bool _isLoading;
        readonly string _filter = string.Empty;
        readonly string _lookupType = string.Empty;
        readonly string _warehouse = string.Empty;

        readonly IssuesService _service = new IssuesService();
        /// <summary>
        /// Starts at 2, so the first LoadQueuedPages call fetches up to two pages before stopping.
        /// </summary>
        int _queuedPages = 2;
        readonly Object Locker = new Object();
        /// <summary>
        /// A value of -1 means the total is not yet known. LoadQueuedPages relies on it to allow
        /// its first fetch, and Count reports -1 until then.
        /// </summary>
        int _totalCount = -1;
        int _totalPages;
        SortableBindingList<JobLookupMicro> _jobs = new SortableBindingList<JobLookupMicro>();

        /// <summary>
        /// JobBindingService 
        /// </summary>
        /// <param name="filter"></param>
        public JobBindingService(string filter)
        {
            // Leaves _lookupType empty, which routes loading through GetJobLookupAsync. A
            // non-empty lookup type routes it through SkyLineGetJobLookupAsync instead.
            _filter = filter;
        }
  
        /// <summary>
        /// JobBindingService 
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="lookupType"></param>
        public JobBindingService(string filter, String lookupType)
        {
            _filter = filter;
            _lookupType = lookupType;
        }
        /// <summary>
        /// get jobs
        /// </summary>
        public SortableBindingList<JobLookupMicro> Jobs
        {
            get
            {
                return _jobs;
            }
        }

        /// <summary>
        /// get is is loading
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
        }

        /// <summary>
        /// get count
        /// </summary>
        public int Count
        {
            get
            {
                return _totalCount;
            }
        }


        /// <summary>
        /// set shutdown
        /// </summary>
        public bool ShutDown { get; set; }

        /// <summary>
        /// LoadNextPage
        /// </summary>
        public void LoadNextPage()
        {
            // While _totalPages is still 0 this test fails, so nothing is queued before the first
            // page has loaded.
            if (_currentPage < _totalPages)
            {
                lock (Locker)
                {
                    _queuedPages++;
                }

                if (!_isLoading)
                {
                    // The load is started without awaiting it. If a load is already running, the
                    // raised counter keeps that loop going instead.
                    LoadQueuedPages();
                }
            }
        }
        /// <summary>
        /// LoadQueuedPages
        /// </summary>
        public async Task LoadQueuedPages()
        {
            try
            {
                // Runs when nothing has been fetched yet (_totalCount below 0) or when pages
                // remain.
                if (_totalCount < 0 || _currentPage < _totalPages)
                {
                    _isLoading = true;
                    // With 45 records, page 0 adds 20 and leaves 1 queued, and page 1 adds 20 and
                    // leaves 0, so the loop ends at 40. A later LoadNextPage queues page 2, which
                    // adds the last 5, and the loop stops because the list has reached the total.
                    do
                    {
                        LogWriterClass.WriteLog("JobBindingService", $"Enter get records currentpage = {_currentPage}  total pages = {_totalPages}  in queue: {_queuedPages}");

                        Stopwatch stopwatch = Stopwatch.StartNew();
                        var jh = new Lookup<JobLookup>();
                        if (_lookupType.Equals(string.Empty))
                        {
                            jh = await _service.GetJobLookupAsync(_filter, _currentPage, _pageSize);
                        }
                        else
                        {
                            jh = await _service.SkyLineGetJobLookupAsync(_lookupType, _filter, _currentPage, _pageSize);

                        }

                        stopwatch.Stop();
                        LogWriterClass.WriteLog("JobBindingService", $"Time to get {jh.RecordList.Count} records {stopwatch.ElapsedMilliseconds}");


                        // A page fetched after ShutDown is set is dropped. The method returns
                        // without counting the page, adding its records or raising the event.
                        if (ShutDown)
                        {
                            return;
                        }

                        if (_currentPage == 0)
                        {
                            _totalCount = jh.TotalCount;
                            // Rounds up: 45 records at 20 per page give (45 + 19) / 20 = 3 pages.
                            _totalPages = (_totalCount + _pageSize - 1) / _pageSize;
                        }
                        ++_currentPage;
                        --_queuedPages;

                        if (jh.RecordList.Count > 0)
                        {
                            AddItems(jh.RecordList);
                        }
                        LogWriterClass.WriteLog("JobBindingService", $"Added {jh.RecordList.Count} records, list size ={_jobs.Count} currentpage = {_currentPage} still queued: {_queuedPages}");

                        if(!ShutDown)
                            if (eventDataPageLoaded != null)
                                eventDataPageLoaded();

                    } while (_queuedPages > 0 && _jobs.Count < _totalCount && ShutDown == false);

                    _isLoading = false;
                }
            }
            catch (Exception)
            {
                // Any exception ends the load silently. Resetting _isLoading lets a later
                // LoadNextPage start the loop again.
                _isLoading = false;
            }
        }

        /// <summary>
        /// Maps each JobLookup to a JobLookupMicro. With HasSkyLine2 set, the details get a second
        /// line, so "Pipe run" with 3 items becomes "Pipe run\nItem Count: 3".
        /// </summary>
        private void AddItems(System.Collections.Generic.List<JobLookup> jobs)
        {
            if (jobs.Count > 0)
            {
                foreach (var item in jobs)
                {
                    if (DeviceSettings.HasSkyLine2)
                    {
                        _jobs.Add(new JobLookupMicro
                        {
                            JobNo = item.JobNo,
                            Details = string.Format("{0}\nItem Count: {1}", item.JobDescription, item.ItemCount)
                        });
                    } else {
                        _jobs.Add(new JobLookupMicro
                        {
                            JobNo = item.JobNo,
                            Details = string.Format("{0}", item.JobDescription)
                        });
                    }


                }
            }
        }



    }
}
