// Stand-in for the Acomba SDK query parameters (WELMEVEX.QueryParameters/NavigationParameters) and its collection type, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace WELMEVEX
{
    public class NavigationParameters<T>
    {
        internal readonly List<Expression<Func<T, bool>>> Wheres = new List<Expression<Func<T, bool>>>();
        internal readonly List<LambdaExpression> Includes = new List<LambdaExpression>();
        public NavigationParameters<T> AddWhere(Expression<Func<T, bool>> predicate) { Wheres.Add(predicate); return this; }
    }

    public class QueryParameters<T> : NavigationParameters<T>
    {
        public new QueryParameters<T> AddWhere(Expression<Func<T, bool>> predicate) { base.AddWhere(predicate); return this; }
        public QueryParameters<T> AddInclude(Expression<Func<T, object>> path) { Includes.Add(path); return this; }
    }
}

namespace WELMEVEX.Core.Poco
{
    public class TrackableCollection<T> : System.Collections.ObjectModel.Collection<T> { }
}
