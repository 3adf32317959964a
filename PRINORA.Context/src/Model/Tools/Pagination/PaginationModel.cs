using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Net.Tortevik.PRINORA.Context.Model.Common;

namespace Net.Tortevik.PRINORA.Context.Model.Tools.Pagination
{
    /// <summary>A long list read a page at a time: how many items there are, and the items of the current page.</summary>
    public class PaginationModel<T> : ModelBase
    {
        private readonly Func<int> _count;
        private readonly Func<long, int, IEnumerable<T>> _page;
        private int _pageCount;
        private int _pageIndex;

        /// <param name="count">How many items there are.</param>
        /// <param name="page">The items from an offset, at most a number of them.</param>
        public PaginationModel(int pageSize, Func<int> count, Func<long, int, IEnumerable<T>> page)
        {
            PageSize = pageSize;
            _count = count;
            _page = page;
            LoadPagesCommand = CommandFactory.Create(_ => PageCount = Math.Max(1, (_count() + PageSize - 1) / PageSize));
            FirstPageCommand = CommandFactory.Create(_ => Show(0));
            PreviousPageCommand = CommandFactory.Create(_ => Show(Math.Max(0, PageIndex - 1)));
            NextPageCommand = CommandFactory.Create(_ => Show(Math.Min(PageCount - 1, PageIndex + 1)));
            LastPageCommand = CommandFactory.Create(_ => Show(PageCount - 1));
        }

        public int PageSize { get; }

        public int PageCount
        {
            get => _pageCount;
            private set => SetProperty(ref _pageCount, value);
        }

        public int PageIndex
        {
            get => _pageIndex;
            private set => SetProperty(ref _pageIndex, value);
        }

        public ObservableCollection<T> Items { get; } = new ObservableCollection<T>();

        /// <summary>Counts the items again (and so the pages).</summary>
        public AbstractCommand LoadPagesCommand { get; }

        public AbstractCommand FirstPageCommand { get; }

        public AbstractCommand PreviousPageCommand { get; }

        public AbstractCommand NextPageCommand { get; }

        public AbstractCommand LastPageCommand { get; }

        public bool IsLastPage() => PageIndex >= PageCount - 1;

        /// <summary>Adds items that came after the last page was read (a running job's new log lines).</summary>
        public void Append(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
        }

        private void Show(int pageIndex)
        {
            PageIndex = pageIndex;
            Items.Clear();
            Append(_page((long)pageIndex * PageSize, PageSize));
        }
    }
}
