/*
 * Sorts and pages query data by a property named at run time. SortBy builds a one-property key
 * lambda as an expression tree and passes a Queryable.OrderBy or OrderByDescending call to the
 * source's own provider, so the sort runs wherever that provider runs. GetDataPageing runs a list
 * of objects through SortBy and then copies out one page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;

namespace TordeNia.CardSystem.Function
{
    public static class QueryExtensions
    {
        /// <summary>
        /// A blank or whitespace property name leaves the query unsorted, and a name the element
        /// type lacks makes Expression.Property throw.
        /// </summary>
        public static IQueryable<T> SortBy<T>(this IQueryable<T> source, string propertyName, SortDirectionEnum sort)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (string.IsNullOrEmpty(propertyName) ||
                propertyName.Trim().Length == 0)
                return source;

            var parameter = Expression.Parameter(source.ElementType, String.Empty);
            Expression target = parameter;
            if (source.ElementType == typeof(object))
            {
                // A list of objects is sorted by the property of its first element's class. An
                // empty one has no element type to sort by, and nothing to sort.
                object first = source.FirstOrDefault();
                if (first == null)
                    return source;
                target = Expression.Convert(parameter, first.GetType());
            }
            var property = Expression.Property(target, propertyName);
            var lambda = Expression.Lambda(property, parameter);
            string sortingMethodName = sort == SortDirectionEnum.Ascending ? "OrderBy" : "OrderByDescending";
            // The generic arguments are the element type and the property's type, so sorting by an
            // int property binds to Queryable.OrderBy<T, int>.
            Expression sortExpression = Expression.Call(typeof(Queryable), sortingMethodName,
                                    new[] { source.ElementType, property.Type },
                    source.Expression, Expression.Quote(lambda));

            return source.Provider.CreateQuery<T>(sortExpression);
        }

        /// <summary>
        /// 一个List集合进行分页和倒序，正序排列
        /// </summary>
        /// <param name="list">要分页的list集合</param>
        /// <param name="page">当前页码</param>
        /// <param name="limit">每页显示的记录条数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="dir">排序方向</param>
        /// <returns></returns>
        public static List<Object> GetDataPageing(List<Object> list,int page, int limit,string sort,string dir)
        {
            // Sorting happens only when both sort and dir are non-blank; desc in any letter case
            // sorts descending, and any other dir value sorts ascending.
            if (!string.IsNullOrWhiteSpace(sort) && !string.IsNullOrWhiteSpace(dir))
            {
                if (dir.ToLower().Equals("desc"))
                    list = list.AsQueryable().SortBy(sort, SortDirectionEnum.Descending).ToList();
                else
                    list = list.AsQueryable().SortBy(sort, SortDirectionEnum.Ascending).ToList();
            }
            if (page < 1)
            {
                page = 1;
            }
            List<Object> returnList = new List<object>();
            // Copies from index (page-1)*limit until limit items are taken or the list ends. With
            // 25 items, page 3 and limit 10, copying starts at 20 and returns 5 items; a page past
            // the end returns an empty list.
            for (int i = (page - 1) * limit; i < list.Count; i++)
            {
                returnList.Add(list[i]);

                limit--;
                if (limit < 1)
                    break;
            }
               
            return returnList;

        }

        public enum SortDirectionEnum
        {
            Ascending = 0,
            Descending = 1,
        }  
    }
}
