/*
 * Bundles one paged load: the builder whose page index advances, the list that accumulates every
 * page's records, and the success and error callbacks.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.Services
{
    public class PaggedServiceState<T>
    {
        public readonly PagedUriBuilder Builder;
        public readonly List<T> Items;
        public readonly Action<List<T>> OnSuccess;
        public readonly Action<Exception> OnError;

        public PaggedServiceState(PagedUriBuilder builder, Action<List<T>> success, Action<Exception> error)
        {
            Evtetro.WMS.Desktop.Utilities.Assert.NotNull(builder, "");
            Evtetro.WMS.Desktop.Utilities.Assert.NotNull(success, "");
            Evtetro.WMS.Desktop.Utilities.Assert.NotNull(error, "");

            Builder = builder;
            OnSuccess = success;
            OnError = error;
            // Each state starts with an empty Items list, so a fresh load counts from zero.
            Items = new List<T>();
        }
    }
}
