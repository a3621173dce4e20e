/*
 * Keeps an in-memory, lock-guarded map from id to wrapped content in front of abstract remote
 * fetch methods that a subclass supplies. Each read method either answers from the map or, when
 * forced or when local data is missing or marked invalid, awaits OnPreRemoteRequest, calls the
 * matching Remote method and writes non-null results back into the map. Most of those write-backs
 * are skipped when the token is cancelled. Invalidation only clears a flag on the wrapper, so
 * entries stay readable until a later fetch or Add replaces them. Every content-based overload
 * turns its argument into a key through IdFromContent before touching the map.
 */
using Autofac;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Web.Client;

namespace XrayCore.Core.Services.Implementations.Repository.Base
{
	/// <summary>
	/// Keys use the dictionary's default comparer, so for an id class without value equality, two
	/// distinct id objects with equal fields are separate keys and IdFromContent must yield keys
	/// that compare equal for the same item.
	/// </summary>
	public abstract class BaseRepository<TIdType, TContent, TQueryContext> : IRepository<TIdType, TContent, TQueryContext>
		where TIdType : class
		where TContent : class 
		where TQueryContext : class, IRepositoryQueryContext<TContent>
	{
		protected abstract TIdType IdFromContent(TContent content);
		protected abstract bool AcceptContentByConstraint(TContent content, string textConstraint);
		protected abstract Task<RepoResponse<TContent>> RemoteAcquireData(TIdType id, CancellationToken ct = default);
		protected abstract Task<RepoResponse<TContent[]>> RemoteAcquireBulkData(TIdType[] ids, CancellationToken ct = default);
		protected abstract Task<RepoResponse<TContent[]>> RemoteAcquireAllData(TQueryContext context = null, CancellationToken ct = default);
		protected abstract Task<RepoResponse<TContent[]>> RemoteAcquireDataRange(RangeDetails range, TQueryContext context = null, CancellationToken ct = default);
		protected abstract Task<RepoResponse<TContent[]>> RemoteSearchData(RangeDetails range, TQueryContext context, string searchConstraint, CancellationToken ct = default);

		/// <summary>
		/// Guards contentMap; C# lock re-enters on the same thread, so Remove(TContent) and the
		/// Search merge can call methods that take this lock again.
		/// </summary>
		readonly object repoLock = new object();
		internal Dictionary<TIdType, Data<TContent>> contentMap;
		/// <summary>
		/// Resolved during field initialization, so App.Container must already be built before any
		/// subclass instance is constructed.
		/// </summary>
		protected readonly IWebClientService WebClient = App.Container.Resolve<IWebClientService>();

		#region Constructors

		/// <summary>
		/// Begin a new instance
		/// </summary>
		public BaseRepository()
		{
			contentMap = new Dictionary<TIdType, Data<TContent>>();
		}

		#endregion

		#region Properties

		public IQueryable<TContent> LocalQuery
		{
			// Copies the contents under the lock, so callers enumerate a snapshot that later Add
			// or Remove calls do not change.
			get { lock (repoLock) { return contentMap.Select(data => data.Value.Content).ToList().ToArray().AsQueryable(); } }
		}

		/// <summary>
		/// Because IsDataValid() reports false for an empty map, GetAll with forceRemote false
		/// still goes remote the first time.
		/// </summary>
		public bool IsDataSetValid => IsDataValid();

		#endregion

		#region Content Maintenance

		public TContent Add(TContent content)
		{
			return Add(IdFromContent(content), content);
		}

		public TContent Add(TIdType id, TContent content)
		{
			lock (repoLock)
			{
				// Replaces any existing entry with a fresh wrapper whose IsValid starts true, so
				// re-adding an item clears its invalidation.
				contentMap[id] = new Data<TContent>(content);
			}
			return content;
		}

		public TContent[] AddRange(params TContent[] contents)
		{
			lock (repoLock)
			{

				for (int i = 0; i < contents.Length; i++)
				{
					// If two items yield the same id, the later one in the array wins.
					contentMap[IdFromContent(contents[i])] = new Data<TContent>(contents[i]);
				}
			}
			return contents;
		}

		public TContent Remove(TContent content)
		{
			TContent answer = default(TContent);
			lock (repoLock)
			{
				answer = Remove(IdFromContent(content));
			}
			return answer;
		}

		/// <summary>
		/// Returns default when the id is absent; RemoveRange relies on that null to leave missing
		/// ids out of its result.
		/// </summary>
		public TContent Remove(TIdType id)
		{
			TContent answer = default(TContent);
			lock (repoLock)
			{
				if (contentMap.ContainsKey(id))
				{
					answer = contentMap[id].Content;
					contentMap.Remove(id);
				}
			}
			return answer;
		}

		public TContent[] RemoveRange(params TContent[] contents)
		{
			TContent[] answer = new TContent[0];
			if (contents == null)
			{
				return answer;
			}
			answer = RemoveRange(contents
					.Select(content => IdFromContent(content))
					.ToArray());
			return answer;
		}

		public TContent[] RemoveRange(params TIdType[] ids)
		{
			// A null array yields null rather than an empty array.
			if (ids == null)
			{
				return default;
			}
			List<TContent> answer = new List<TContent>(ids.Length);
			// Each Remove takes the lock separately, so the range is not removed as one atomic
			// step; for ids a, b, c with b absent the result holds only the contents for a and c.
			for (int i = 0; i < ids.Length; i++)
			{
				TContent removed = Remove(ids[i]);
				if (removed != null)
				{
					answer.Add(removed);
				}
			}
			return answer.ToArray();
		}

		#endregion

		#region Bulk Data Fetch

		public async Task<RepoResponse<TContent[]>> GetAll(bool forceRemote = true, CancellationToken ct = default)
		{
			return await GetAll(default, forceRemote, ct);
		}

		public async Task<RepoResponse<TContent[]>> GetAll(TQueryContext queryContext, bool forceRemote = true, CancellationToken ct = default)
		{
			// Example: forceRemote false with every cached entry valid serves locally; one invalid
			// entry or an empty map sends the call remote.
			bool fetchRemote = forceRemote || !IsDataSetValid;
			RepoError error = null;
			TContent[] response = new TContent[0];
			TContent[] answer = new TContent[0];
			if (fetchRemote)
			{
				await OnPreRemoteRequest();
				var answerFromRemote = await RemoteAcquireAllData(queryContext, ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;
			}
			else
			{
				answer = LocalQuery.AsEnumerable()
					.Where(content => queryContext?.AcceptContent(content) ?? true)
					.ToArray();
				return new RepoResponse<TContent[]>(answer, error);
			}

			// On cancellation after the remote call, answer is still the empty array, so fetched
			// data is neither cached nor returned while the error is kept.
			if (ct.IsCancellationRequested)
			{
				return new RepoResponse<TContent[]>(answer, error);
			}

			// Every fetched item is cached, but only the ones queryContext accepts are returned; a
			// null context accepts all.
			if (response != null
				&& response.Length > 0)
			{
				for (int i = 0; i < response.Length; i++)
				{
					Add(response[i]);
				}
				answer = response
					.Where(content => queryContext?.AcceptContent(content) ?? true)
					.ToArray();
			}

			return new RepoResponse<TContent[]>(answer, error);
		}

		public async Task<RepoResponse<TContent[]>> GetRange(RangeDetails range, bool forceRemote = true, CancellationToken ct = default)
		{
			return await GetRange(range, default, forceRemote, ct);
		}

		public async Task<RepoResponse<TContent[]>> GetRange(RangeDetails range, TQueryContext queryContext, bool forceRemote = true, CancellationToken ct = default)
		{
			TContent[] answer = new TContent[0];
			RepoError error = null;
			int sIndex = range.StartIndex;
			int maxResults = range.MaxResults;
			// Example: StartIndex 10 and MaxResults 5 give maxIndex 15; with 15 cached entries the
			// slice 10 to 14 is served locally, with 14 entries the call goes remote.
			int maxIndex = sIndex + maxResults;
			bool hasRange = maxIndex <= contentMap.Count;
			TContent[] response = new TContent[0];

			if (ct.IsCancellationRequested)
			{
				return new RepoResponse<TContent[]>(answer, error);
			}

			if (forceRemote || !hasRange)
			{
				await OnPreRemoteRequest();
				// Cant fetch directly from the local data store as we dont have the range here, so conduct a remote call
				var answerFromRemote = await RemoteAcquireDataRange(range, queryContext, ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;

				// Don't merge and overwrite the existent local dataset if the call was canceled.
				if (response != null && !ct.IsCancellationRequested)
				{
					AddRange(response);
					answer = response;
				}
			}
			else
			{
				// The slice follows the dictionary's enumeration order and is filtered after
				// slicing, so fewer than MaxResults items can come back.
				answer = new ArrayList(contentMap.Values)
					.GetRange(sIndex, maxResults)
					.ToArray()
					.Select(data => (data as Data<TContent>).Content)
					.Where(content => queryContext?.AcceptContent(content) ?? true)
					.ToArray();
			}
			return new RepoResponse<TContent[]>(answer, error);
		}

		public async Task<RepoResponse<TContent>> Get(TIdType id, bool forceRemote = true, CancellationToken ct = default)
		{
			// The InvalidateData members and IsDataValid(TIdType) read the map without repoLock,
			// so those reads are not serialized against Add or Remove.
			Data<TContent> localData = Lookup(id);

			TContent answer = localData == null ? default : localData.Content;
			TContent response = default;
			RepoError error = null;

			// Also fetch remotely if localData is invalid
			if (forceRemote || localData == null || !localData.IsValid)
			{
				await OnPreRemoteRequest();
				var answerFromRemote = await RemoteAcquireData(id, ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;
				// The remote result replaces the cached answer even when it is null, so a failed
				// fetch does not fall back to the local copy.
				answer = response;
				if (answer != null && !ct.IsCancellationRequested)
				{
					Add(answer);
				}
			}
			return new RepoResponse<TContent>(answer, error);
		}

		public Task<RepoResponse<TContent>> Get(TContent content, bool forceRemote = true, CancellationToken ct = default)
		{
			return Get(IdFromContent(content), forceRemote, ct);
		}

		public async Task<RepoResponse<TContent[]>> Get(bool forceRemote = true, CancellationToken ct = default, params TIdType[] ids)
		{
			// Empty input or an already-cancelled token returns an empty array with no error and
			// makes no remote call.
			if (ids == null || ids.Length == 0 || ct.IsCancellationRequested)
			{
				return new RepoResponse<TContent[]>(new TContent[0], null);
			}

			List<TContent> answer = new List<TContent>(ids.Length);
			TContent[] response = null;
			RepoError error = null;

			// Example: for ids 1, 2 and 3 with only 2 cached and valid, 2 is answered locally and
			// only 1 and 3 are requested in bulk.
			if (!forceRemote)
			{
				var failList = new List<TIdType>();
				foreach (var id in ids)
				{
					Data<TContent> data = Lookup(id);
					if (data == null || !data.IsValid)
					{
						failList.Add(id);
					}
					else
					{
						answer.Add(data.Content);
					}
				}

				await OnPreRemoteRequest();
				var answerFromRemote = await RemoteAcquireBulkData(failList.ToArray(), ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;
				if (response != null && !ct.IsCancellationRequested)
				{
					answer.AddRange(response);
				}
			}
			else
			{
				await OnPreRemoteRequest();
				var answerFromRemote = await RemoteAcquireBulkData(ids, ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;
				if (response != null && !ct.IsCancellationRequested)
				{
					// Like the branch above, a null response is not added.
					answer.AddRange(response);
				}
			}

			// Caching happens once here for either branch, after the cancellation check.
			if (response != null && response.Length >= 1 && !ct.IsCancellationRequested)
			{
				AddRange(response);
			}

			// Results are sorted by id with the default comparer for TIdType, so the order does
			// not follow the order of the requested ids.
			return new RepoResponse<TContent[]>(answer
					.OrderBy(content => IdFromContent(content))
					.ToArray(), error);
		}

		public async Task<RepoResponse<TContent[]>> Get(bool forceRemote = true, CancellationToken ct = default, params TContent[] contents)
		{
			var ids = contents.Select(content => IdFromContent(content)).ToArray();
			return await Get(forceRemote, ct, ids);
		}

		public Task<RepoResponse<TContent[]>> Search(string searchConstraint, TQueryContext queryContext, bool forceRemote = true, CancellationToken ct = default) 
		{
			// Builds the range from 0 and -1 and passes it on; how RemoteSearchData reads it is
			// left to the subclass.
			RangeDetails searchRange = new RangeDetails(0, -1);
			return Search(searchConstraint, queryContext, searchRange, forceRemote, ct);
		}

		public async Task<RepoResponse<TContent[]>> Search(string searchConstraint, TQueryContext queryContext, RangeDetails range, bool forceRemote = true, CancellationToken ct = default)
		{
			TContent[] answer = default(TContent[]);
			TContent[] response = default(TContent[]);
			RepoError error = null;

			// The local path runs only when not forced and the map is non-empty, and it filters by
			// AcceptContentByConstraint alone, ignoring queryContext and range.
			if (forceRemote || contentMap.Count == 0)
			{
				//Conducts a remote data fetch -->
				await OnPreRemoteRequest();
				var answerFromRemote = await RemoteSearchData(range, queryContext, searchConstraint, ct);
				response = answerFromRemote.Response;
				error = answerFromRemote.Error;
				answer = response;
				//The fetched dataset is added to the local dataset without overwriting existing entries.
				foreach (var content in answer ?? new TContent[0])
				{
					var id = IdFromContent(content);
					// The check and the insert share one lock so no other Add can slip between
					// them; Add re-enters the same lock.
					lock (repoLock)
					{
						if (!contentMap.ContainsKey(id))
						{
							Add(id, content);
						}
					}
				}
			}
			else
			{
				// Conducts a search loop on the local dataset if the fetch mode is for local only ->
				answer = LocalQuery.AsEnumerable()
					.Where(content => this.AcceptContentByConstraint(content, searchConstraint))
					.ToArray();
			}

			return new RepoResponse<TContent[]>(answer ?? new TContent[0], error);
		}

		#endregion

		#region Data State & Validation

		/// <summary>
		/// Flags every entry, which makes IsDataValid() false and sends later non-forced GetAll and
		/// Get calls remote while the entries stay visible in LocalQuery.
		/// </summary>
		public void InValidateData()
		{
			foreach (Data<TContent> data in contentMap.Values)
			{
				data.IsValid = false;
			}
		}

		public void InvalidateData(TIdType id)
		{
			contentMap.TryGetValue(id, out Data<TContent> data);
			if (data != null)
			{
				data.IsValid = false;
			}
		}

		public void InvalidateData(TContent content)
		{
			InvalidateData(IdFromContent(content));
		}

		/// <summary>
		/// valid starts false and is overwritten per entry, stopping at the first invalid one;
		/// example: an empty map gives false, three valid entries give true, and valid, invalid,
		/// valid gives false.
		/// </summary>
		public bool IsDataValid()
		{
			bool valid = false;
			lock (repoLock)
			{
				foreach (Data<TContent> data in contentMap.Values)
				{
					if (!(valid = data.IsValid))
					{
						break;
					}
				}
			}
			return valid;
		}

		/// <summary>
		/// The cached entry for id, or null, read under repoLock.
		/// </summary>
		Data<TContent> Lookup(TIdType id)
		{
			lock (repoLock)
			{
				contentMap.TryGetValue(id, out Data<TContent> data);
				return data;
			}
		}

		public bool IsDataValid(TIdType id)
		{
			// A missing id counts as not valid.
			contentMap.TryGetValue(id, out Data<TContent> data);
			return data != null && data.IsValid;
		}

		public bool IsDataValid(TContent content)
		{
			return IsDataValid(IdFromContent(content));
		}

		#endregion

		#region Protected & Virtual

		/// <summary>
		/// Awaited right before every remote call; the default completes immediately, and an
		/// override can prepare the client first.
		/// </summary>
		protected virtual Task OnPreRemoteRequest() { return Task.FromResult<object>(null); }

		#endregion
	}

	/// <summary>
	/// Provides a wrapper around the data, with optional invalidation
	/// </summary>
	internal class Data<DataType>
	{
		public DataType Content { get; internal set; }
		/// <summary>
		/// Cleared in place by the InvalidateData members; only a new wrapper from Add sets it back
		/// to true.
		/// </summary>
		public bool IsValid = true;

		public Data(DataType content)
		{
			Content = content;
		}
	}
}
