using System;
using System.Collections;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Persister.Entity;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// A thin helper over the one NHibernate session factory, built from the hibernate.cfg.xml beside the program.
	/// Writes are flushed at once, so that SQL that follows sees them.
	/// </summary>
	public class DataAccess : IDisposable
	{
		private static readonly Lazy<ISessionFactory> _sessionFactory =
			new Lazy<ISessionFactory>(() => new Configuration().Configure().BuildSessionFactory());

		private static readonly ConfigurationManager _configurationManager = new ConfigurationManager();

		public static ConfigurationManager ConfigurationManager
		{
			get { return _configurationManager; }
		}

		internal static ISessionFactory SessionFactory
		{
			get { return _sessionFactory.Value; }
		}

		public object CreateObject(DBSession session, object o)
		{
			object id = session.Session.Save(o);
			session.Session.Flush();
			return id;
		}

		public object CreateAndLoadObject(DBSession session, object o)
		{
			session.Session.Save(o);
			session.Session.Flush();
			session.Session.Refresh(o);
			return o;
		}

		public void PersistObject(DBSession session, object o)
		{
			session.Session.Persist(o);
			session.Session.Flush();
		}

		/// <summary>
		/// Reads the object with the given id, or null; an object the session holds already is read again,
		/// since SQL may have changed its row.
		/// </summary>
		public object RetrieveObject(DBSession session, Type type, object id)
		{
			object o = session.Session.Get(type, id);
			if (o != null)
			{
				try
				{
					session.Session.Refresh(o);
				}
				catch (UnresolvableObjectException)
				{
					// Another DBSession deleted the row: forget the stale object.
					session.Session.Evict(o);
					return null;
				}
			}
			return o;
		}

		public IList RetrieveObjects(DBSession session, Type type)
		{
			return RetrieveObjects(session, type, null, null, -1, -1);
		}

		/// <summary>
		/// Reads the objects of a type that meet the criteria (ICriterion), in the orders (Order) given;
		/// a pageSize below 1 means no paging, and pageNum counts from 1.
		/// </summary>
		public IList RetrieveObjects(DBSession session, Type type, IList parameters, IList orders, int pageSize, int pageNum)
		{
			ICriteria criteria = session.Session.CreateCriteria(type);
			if (parameters != null)
			{
				foreach (ICriterion criterion in parameters)
				{
					criteria.Add(criterion);
				}
			}
			if (orders != null)
			{
				foreach (Order order in orders)
				{
					criteria.AddOrder(order);
				}
			}
			if (pageSize > 0)
			{
				criteria.SetFirstResult(pageSize * Math.Max(pageNum - 1, 0));
				criteria.SetMaxResults(pageSize);
			}
			return criteria.List();
		}

		public void UpdateObject(DBSession session, object o)
		{
			session.Session.Merge(o);
			session.Session.Flush();
		}

		public void DeleteObject(DBSession session, object o)
		{
			session.Session.Delete(o);
			session.Session.Flush();
		}

		public IList ExecuteNamedQuery(DBSession session, string queryName, IList parameters)
		{
			IQuery query = session.Session.GetNamedQuery(queryName);
			if (parameters != null)
			{
				foreach (NamedParameter parameter in parameters)
				{
					IEnumerable values = parameter.Value as IEnumerable;
					if (values != null && !(parameter.Value is string))
					{
						if (parameter.Type != null)
						{
							query.SetParameterList(parameter.Name, values, parameter.Type);
						}
						else
						{
							query.SetParameterList(parameter.Name, values);
						}
					}
					else if (parameter.Type != null)
					{
						query.SetParameter(parameter.Name, parameter.Value, parameter.Type);
					}
					else
					{
						query.SetParameter(parameter.Name, parameter.Value);
					}
				}
			}
			return query.List();
		}

		/// <summary>
		/// Runs an SQL statement.
		/// </summary>
		public int ExecuteSQLQuery(DBSession session, string sql)
		{
			return session.Session.CreateSQLQuery(sql).ExecuteUpdate();
		}

		public IList ExecuteSQLQueryAsCollection(DBSession session, string sql)
		{
			return session.Session.CreateSQLQuery(sql).List();
		}

		public T ExecuteSQLQueryAsUniqueResult<T>(DBSession session, string sql)
		{
			object result = session.Session.CreateSQLQuery(sql).UniqueResult();
			if (result == null)
			{
				return default(T);
			}
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			return (T)System.Convert.ChangeType(result, type);
		}

		public MappedClass GetMappedClass(string entityName)
		{
			AbstractEntityPersister persister = (AbstractEntityPersister)SessionFactory.GetClassMetadata(entityName);
			return new MappedClass(persister.TableName, persister.IdentifierColumnNames);
		}

		public void Dispose()
		{
		}
	}
}
