/*
 * Bindable paging model that fetches one page of T at a time through a callback given to
 * Initialize. The callback takes a page number and page size and returns that page's items with
 * the total count. Move runs the callback on a thread-pool task, then sets the range, counts and
 * navigation flags and calls the completion callback, and any exception goes to the failure
 * callback. Pages count from 1, and page 0 marks the empty state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Layout.Operation
{
    public class Pagination<T> : Layout.Utility.ModelBase
    {
        private bool _isSearching = false;
        private int _totalCount = 0;
        private int _currentPage = 0;
        private bool _canMoveNext = false;
        private bool _canMovePrev = false;
        private int _displayNumberFrom = 0;
        private int _displayNumberTo = 0;
        private ObservableCollection<T> _displayItems = new ObservableCollection<T>();
        public Pagination()
        {
            // Installs no-op callbacks, so Move works before the real Initialize; the page size
            // defaults to 100.
            Initialize(null);
            DisplayItems = new ObservableCollection<T>();
            MaxDisplayCount = 100;
        }
        public int MaxDisplayCount { get; set; }
        protected Func<int, int, Tuple<T[], int>> GetItemsCallback { get; set; }
        protected Action CompleteCallback { get; set; }
        protected Action<Exception> FailureCallback { get; set; }
        public void Initialize(Func<int, int, Tuple<T[], int>> getItems, Action compete, Action<Exception> failure)
        {
            // Null arguments are replaced: the fetch returns no items with a total of 0,
            // completion does nothing and failures are ignored.
            GetItemsCallback = getItems == null ? new Func<int, int, Tuple<T[], int>>((_, __) => Tuple.Create(Enumerable.Empty<T>().ToArray(), 0)) : getItems;
            CompleteCallback = compete == null ? new Action(() => { }) : compete;
            FailureCallback = failure == null ? new Action<Exception>(_ => { }) : failure;
        }

        public void Initialize(Func<int, int, Tuple<T[], int>> getItems, Action compete)
        {
            Initialize(getItems, compete, null);
        }
        
        public void Initialize(Func<int, int, Tuple<T[], int>> getItems)
        {
            Initialize(getItems, null, null);
        }
        protected void SetProperties(int page, IEnumerable<T> items, int total)
        {
            IsSearching = false;

            // A zero total or zero page size clears everything and sets the page to 0.
            if (total == 0 || MaxDisplayCount == 0)
            {
                DisplayNumberFrom = 0;
                DisplayNumberTo = 0;
                DisplayItems.Clear();
                TotalCount = total;
                CurrentPage = 0;
                CanMoveNext = false;
                CanMovePrev = false;
            }
            else
            {
                TotalCount = total;
                DisplayItems = new ObservableCollection<T>(items);
                CurrentPage = page;
                // Example: page 3 of size 100 with total 250 gives From 201 and To min(300, 250) =
                // 250, so CanMoveNext is false and CanMovePrev is true.
                DisplayNumberFrom = (CurrentPage - 1) * MaxDisplayCount + 1;
                DisplayNumberTo = (CurrentPage) * MaxDisplayCount > TotalCount ? TotalCount : (CurrentPage) * MaxDisplayCount;
                CanMoveNext = DisplayNumberTo < total;
                CanMovePrev = (DisplayNumberFrom != 1);
            }
        }
        /// <summary>
        /// Since this is async void, callers cannot await it. IsSearching is set inside the task on
        /// a pool thread. After the await, SetProperties and CompleteCallback run on the captured
        /// context, and exceptions from them reach FailureCallback too.
        /// </summary>
        public async void Move(int page)
        {
            try
            {
                var result = await Task.Run(() =>
                {
                    IsSearching = true;
                    return GetItemsCallback(page, MaxDisplayCount);
                });
                SetProperties(page, result.Item1, result.Item2);
                CompleteCallback();
            }
            catch (Exception e)
            {
                IsSearching = false;
                FailureCallback(e);
            }
        }
        public void MoveFirst()
        {
            Move(1);
        }

        public void MoveNext()
        {
            if (!CanMoveNext) return;
            // CurrentPage changes at once, before the data arrives; SetProperties later sets the
            // same page again.
            CurrentPage++;
            Move(CurrentPage);
        }
        public void MovePrev()
        {
            if (!CanMovePrev) return;
            CurrentPage--;
            Move(CurrentPage);
        }
        public void MoveLast()
        {
            // Ceiling division: a total of 250 with size 100 gives 2 + 1 = 3, and 200 gives 2.
            // With a total of 0 it moves to page 0.
            Move((TotalCount / MaxDisplayCount) + ((TotalCount % MaxDisplayCount) > 0 ? 1 : 0));
        }
        #region バインド対象のプロパティ
        public bool IsSearching
        {
            get { return _isSearching; }
            private set
            {
                _isSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }
        public int TotalCount
        {
            get { return _totalCount; }
            private set
            {
                _totalCount = value;
                OnPropertyChanged("TotalCount");
                // HasItems depends on TotalCount, so its change is raised here as well.
                OnPropertyChanged("HasItems");
            }
        }
        public bool HasItems
        {
            get
            {
                return TotalCount > 0;
            }
        }
        public int CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                _currentPage = value;
                OnPropertyChanged("CurrentPage");
            }
        }
        public bool CanMoveNext
        {
            get { return _canMoveNext; }
            private set
            {
                _canMoveNext = value;
                OnPropertyChanged("CanMoveNext");
            }
        }
        public bool CanMovePrev
        {
            get { return _canMovePrev; }
            private set
            {
                _canMovePrev = value;
                OnPropertyChanged("CanMovePrev");
            }
        }
        public int DisplayNumberFrom
        {
            get { return _displayNumberFrom; }
            private set
            {
                _displayNumberFrom = value;
                OnPropertyChanged("DisplayNumberFrom");
            }
        }
        public int DisplayNumberTo
        {
            get { return _displayNumberTo; }
            private set
            {
                _displayNumberTo = value;
                OnPropertyChanged("DisplayNumberTo");
            }
        }
        public ObservableCollection<T> DisplayItems
        {
            get { return _displayItems; }
            private set
            {
                _displayItems = value;
                OnPropertyChanged("DisplayItems");
            }
        }
        #endregion
    }
}
