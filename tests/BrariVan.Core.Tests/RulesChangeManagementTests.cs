/*
 * Checks the rules and change-management DAOs against real database sessions. Each test saves
 * fixtures through Save in one session and opens a second session, other, only to reload rows.
 * Most queries are run on both the typed DAO and PolicyComponentDAO, and each pair is expected to
 * return the same rows. Each test ends by handing RemoveDuplicates a collection of one saved
 * object and the same row loaded through other, which must shrink to one entry. Contexts and names
 * are built with TestSupport.Unique, and the exact-list assertions rely on no other rows sharing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.ChangeManagement;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.BOM.Rules;
using BrariVan.Core.DAO.ChangeManagement;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DAO.Rules;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class RulesChangeManagementTests
	{
		[Fact]
		public void RulesPoliciesByContext()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string context = TestSupport.Unique("ctx");
				// a is enabled and dated late minus 1 day, and b is disabled and dated late. The
				// third policy is enabled and the newest at late plus 1 day, but it sits in
				// another context, so no context query below may return it.
				DateTime late = new DateTime(2020, 5, 6, 7, 8, 9);
				RulesPolicy a = Save(session, new RulesPolicy { Context = context, Name = "a", IsEnabled = true, LastModifiedDate = late.AddDays(-1) });
				RulesPolicy b = Save(session, new RulesPolicy { Context = context, Name = "b", LastModifiedDate = late });
				Save(session, new RulesPolicy { Context = TestSupport.Unique("ctx"), Name = "b", IsEnabled = true, LastModifiedDate = late.AddDays(1) });

				RulesPolicyDAO dao = RulesPolicyDAO.Instance();
				PolicyComponentDAO components = PolicyComponentDAO.Instance();
				// Only a is both enabled and in the context. IsEnabled excludes b, and Context
				// excludes the third policy.
				Assert.Equal(new[] { a.Id }, Ids(dao.FindEnabledPoliciesByContext(session, context)));
				Assert.Equal(new[] { a.Id }, Ids(components.FindEnabledPoliciesByContext(session, context)));
				// The name filter ignores IsEnabled, so the disabled b comes back. The other
				// policy named "b" is left out by its context.
				Assert.Equal(new[] { b.Id }, Ids(dao.FindPoliciesByContextAndName(session, context, "b")));
				Assert.Equal(new[] { b.Id }, Ids(components.FindPoliciesByContextAndName(session, context, "b")));
				// The expected value is b's date, late. The third policy's later date must not
				// leak in from its context, and a's earlier date must not win.
				Assert.Equal(late, dao.GetContextLastModifiedDate(session, context)[0]);
				Assert.Equal(late, components.GetContextLastModifiedDate(session, context)[0]);
				// The context holds two saved policies, a enabled and b not, and both DAOs are
				// expected to report 1.
				Assert.Equal(1, dao.GetCreatedPolicyCount(session, context));
				Assert.Equal(1, components.GetCreatedPolicyCount(session, context));
				Assert.Contains(dao.GetAll(session), p => p.Id == b.Id);
				Assert.Contains(components.GetAll(session), p => p.Id == b.Id);
				// a and its reload through the second session are two entries for one id, and
				// RemoveDuplicates must keep exactly one of them.
				Assert.Single(dao.RemoveDuplicates(new RulesPolicyCollection { a, dao.Retrieve(other, a.Id) }));
				Assert.Single(components.RemoveDuplicates(new PolicyComponentCollection { a, components.Retrieve(other, a.Id) }));
			}
		}

		[Fact]
		public void PolicyKinds()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// Two lifecycle policies are saved, each on its own SLA, so a lookup by sla.Id
				// must find only lifecycle.
				ServiceLevelAgreement sla = Save(session, new ServiceLevelAgreement());
				WorkOrderLifecyclePolicy lifecycle = Save(session, new WorkOrderLifecyclePolicy { ServiceLevelAgreement = sla });
				Save(session, new WorkOrderLifecyclePolicy { ServiceLevelAgreement = Save(session, new ServiceLevelAgreement()) });
				string name = TestSupport.Unique("mail");
				// e1 and e2 share a name and differ only in IsEnabled, and e3 is enabled under
				// another name. c1 is an enabled policy of a different kind, used to show that
				// each kind's query keeps other kinds out.
				EmailRequestPolicy e1 = Save(session, new EmailRequestPolicy { Name = name, IsEnabled = true });
				EmailRequestPolicy e2 = Save(session, new EmailRequestPolicy { Name = name });
				EmailRequestPolicy e3 = Save(session, new EmailRequestPolicy { Name = TestSupport.Unique("mail"), IsEnabled = true });
				ChangeManagementPolicy c1 = Save(session, new ChangeManagementPolicy { IsEnabled = true });
				ChangeManagementPolicy c2 = Save(session, new ChangeManagementPolicy());

				PolicyComponentDAO components = PolicyComponentDAO.Instance();
				WorkOrderLifecyclePolicyDAO lifecycles = WorkOrderLifecyclePolicyDAO.Instance();
				Assert.Equal(new[] { lifecycle.Id }, Ids(components.FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId(session, sla.Id)));
				Assert.Equal(new[] { lifecycle.Id }, Ids(lifecycles.FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId(session, sla.Id)));
				Assert.Contains(lifecycles.GetAll(session), p => p.Id == lifecycle.Id);
				// GetAll on the lifecycle DAO is expected to hold only lifecycle policies, so the
				// email policy e1 is absent.
				Assert.DoesNotContain(lifecycles.GetAll(session), p => p.Id == e1.Id);
				Assert.Single(lifecycles.RemoveDuplicates(new WorkOrderLifecyclePolicyCollection { lifecycle, lifecycles.Retrieve(other, lifecycle.Id) }));

				EmailRequestPolicyDAO mails = EmailRequestPolicyDAO.Instance();
				// The name lookup ignores IsEnabled and returns e1 and e2, while e3 is left out by
				// its name.
				Assert.Equal(new[] { e1.Id, e2.Id }, Ids(components.FindEmailRequestPoliciesByName(session, name)));
				Assert.Equal(new[] { e1.Id, e2.Id }, Ids(mails.FindEmailRequestPoliciesByName(session, name)));
				// The loop runs the same checks on the PolicyComponentDAO query and the email DAO
				// query, so both must agree. Enabled email policies of any name are in, while the
				// disabled e2 and the enabled change-management c1 are out.
				foreach (IEnumerable<BusinessObject> enabled in new IEnumerable<BusinessObject>[] { components.FindAllEnabledEmailRequestPolicies(session), mails.FindAllEnabledEmailRequestPolicies(session) })
				{
					Assert.Contains(e1, enabled);
					Assert.Contains(e3, enabled);
					Assert.DoesNotContain(e2, enabled);
					Assert.DoesNotContain(c1, enabled);
				}
				Assert.Contains(mails.GetAll(session), p => p.Id == e2.Id);
				Assert.Single(mails.RemoveDuplicates(new EmailRequestPolicyCollection { e1, mails.Retrieve(other, e1.Id) }));

				ChangeManagementPolicyDAO changes = ChangeManagementPolicyDAO.Instance();
				// Same pairing for change-management policies: c1 is in, the disabled c2 is out,
				// and the enabled email policy e1 must not be mixed in.
				foreach (IEnumerable<BusinessObject> enabled in new IEnumerable<BusinessObject>[] { components.FindAllEnabledChangeManagementPolicies(session), changes.FindAllEnabledChangeManagementPolicies(session) })
				{
					Assert.Contains(c1, enabled);
					Assert.DoesNotContain(c2, enabled);
					Assert.DoesNotContain(e1, enabled);
				}
				Assert.Contains(changes.GetAll(session), p => p.Id == c2.Id);
				Assert.Single(changes.RemoveDuplicates(new ChangeManagementPolicyCollection { c1, changes.Retrieve(other, c1.Id) }));
			}
		}

		[Fact]
		public void PlainKindsGetAllAndRemoveDuplicates()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// Each of the six kinds below follows one pattern. It saves a default object,
				// finds it in GetAll, and reduces the pair of it and its reload to one entry.
				// Assert.Contains here compares objects rather than ids, so the saved instance
				// must equal the one GetAll returns.
				Rule rule = Save(session, new Rule());
				RuleDAO rules = RuleDAO.Instance();
				Assert.Contains(rule, rules.GetAll(session));
				Assert.Single(rules.RemoveDuplicates(new RuleCollection { rule, rules.Retrieve(other, rule.Id) }));
				// Action is qualified because the bare name would clash with System.Action,
				// brought in by the using System directive.
				BOM.Rules.Action action = Save(session, new BOM.Rules.Action());
				ActionDAO actions = ActionDAO.Instance();
				Assert.Contains(action, actions.GetAll(session));
				Assert.Single(actions.RemoveDuplicates(new ActionCollection { action, actions.Retrieve(other, action.Id) }));
				PolicyComponentProperty property = Save(session, new PolicyComponentProperty());
				PolicyComponentPropertyDAO properties = PolicyComponentPropertyDAO.Instance();
				Assert.Contains(property, properties.GetAll(session));
				Assert.Single(properties.RemoveDuplicates(new PolicyComponentPropertyCollection { property, properties.Retrieve(other, property.Id) }));
				WorkOrderPolicy workOrderPolicy = Save(session, new WorkOrderPolicy());
				WorkOrderPolicyDAO workOrderPolicies = WorkOrderPolicyDAO.Instance();
				Assert.Contains(workOrderPolicy, workOrderPolicies.GetAll(session));
				Assert.Single(workOrderPolicies.RemoveDuplicates(new WorkOrderPolicyCollection { workOrderPolicy, workOrderPolicies.Retrieve(other, workOrderPolicy.Id) }));
				SkillRoutingPolicy skill = Save(session, new SkillRoutingPolicy());
				SkillRoutingPolicyDAO skills = SkillRoutingPolicyDAO.Instance();
				Assert.Contains(skill, skills.GetAll(session));
				Assert.Single(skills.RemoveDuplicates(new SkillRoutingPolicyCollection { skill, skills.Retrieve(other, skill.Id) }));
				DecisionNote note = Save(session, new DecisionNote());
				DecisionNoteDAO notes = DecisionNoteDAO.Instance();
				Assert.Contains(note, notes.GetAll(session));
				Assert.Single(notes.RemoveDuplicates(new DecisionNoteCollection { note, notes.Retrieve(other, note.Id) }));
			}
		}

		[Fact]
		public void InfoCalls()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string name = TestSupport.Unique("info");
				// Each block saves one object and reads its Info form. It then converts that Info
				// back through the second session and expects an object equal to the saved one.
				// Name is checked on the Info for every kind saved with a name; ChangeReviewer is
				// saved without one, so its block skips that check.
				ApprovalWorkflow workflow = Save(session, new ApprovalWorkflow { Name = name });
				ApprovalWorkflowDAO workflows = ApprovalWorkflowDAO.Instance();
				ApprovalWorkflowInfo workflowInfo = workflows.RetrieveInfo(session, workflow.Id);
				Assert.Equal(name, workflowInfo.Name);
				Assert.Equal(workflow, workflows.Convert(other, workflowInfo));
				Assert.Contains(workflows.GetAllInfos(session), i => i.Id == workflow.Id);
				Assert.Contains(workflow, workflows.GetAll(session));
				Assert.Single(workflows.RemoveDuplicates(new ApprovalWorkflowCollection { workflow, workflows.Retrieve(other, workflow.Id) }));
				// RemoveDuplicates also accepts Info collections, and two Infos for the same id
				// must collapse to one, just as the full objects do.
				Assert.Single(workflows.RemoveDuplicates(new ApprovalWorkflowInfoCollection { workflowInfo, workflows.RetrieveInfo(other, workflow.Id) }));

				ChangeReviewer reviewer = Save(session, new ChangeReviewer());
				ChangeReviewerDAO reviewers = ChangeReviewerDAO.Instance();
				ChangeReviewerInfo reviewerInfo = reviewers.RetrieveInfo(session, reviewer.Id);
				Assert.Equal(reviewer, reviewers.Convert(other, reviewerInfo));
				Assert.Contains(reviewers.GetAllInfos(session), i => i.Id == reviewer.Id);
				Assert.Contains(reviewer, reviewers.GetAll(session));
				Assert.Single(reviewers.RemoveDuplicates(new ChangeReviewerCollection { reviewer, reviewers.Retrieve(other, reviewer.Id) }));
				Assert.Single(reviewers.RemoveDuplicates(new ChangeReviewerInfoCollection { reviewerInfo, reviewers.RetrieveInfo(other, reviewer.Id) }));

				// The same Unique name is reused for the category and both status kinds. Each Name
				// check reads back through that kind's own DAO.
				DecisionNoteCategory category = Save(session, new DecisionNoteCategory { Name = name });
				DecisionNoteCategoryDAO categories = DecisionNoteCategoryDAO.Instance();
				DecisionNoteCategoryInfo categoryInfo = categories.RetrieveInfo(session, category.Id);
				Assert.Equal(name, categoryInfo.Name);
				Assert.Equal(category, categories.Convert(other, categoryInfo));
				Assert.Contains(categories.GetAllInfos(session), i => i.Id == category.Id);
				Assert.Contains(category, categories.GetAll(session));
				Assert.Single(categories.RemoveDuplicates(new DecisionNoteCategoryCollection { category, categories.Retrieve(other, category.Id) }));
				Assert.Single(categories.RemoveDuplicates(new DecisionNoteCategoryInfoCollection { categoryInfo, categories.RetrieveInfo(other, category.Id) }));

				DecisionStatus status = Save(session, new DecisionStatus { Name = name });
				DecisionStatusDAO statuses = DecisionStatusDAO.Instance();
				DecisionStatusInfo statusInfo = statuses.RetrieveInfo(session, status.Id);
				Assert.Equal(name, statusInfo.Name);
				Assert.Equal(status, statuses.Convert(other, statusInfo));
				Assert.Contains(statuses.GetAllInfos(session), i => i.Id == status.Id);
				Assert.Contains(status, statuses.GetAll(session));
				Assert.Single(statuses.RemoveDuplicates(new DecisionStatusCollection { status, statuses.Retrieve(other, status.Id) }));
				Assert.Single(statuses.RemoveDuplicates(new DecisionStatusInfoCollection { statusInfo, statuses.RetrieveInfo(other, status.Id) }));

				RequestForChangeStatus rfcStatus = Save(session, new RequestForChangeStatus { Name = name });
				RequestForChangeStatusDAO rfcStatuses = RequestForChangeStatusDAO.Instance();
				RequestForChangeStatusInfo rfcStatusInfo = rfcStatuses.RetrieveInfo(session, rfcStatus.Id);
				Assert.Equal(name, rfcStatusInfo.Name);
				Assert.Equal(rfcStatus, rfcStatuses.Convert(other, rfcStatusInfo));
				Assert.Contains(rfcStatuses.GetAllInfos(session), i => i.Id == rfcStatus.Id);
				Assert.Contains(rfcStatus, rfcStatuses.GetAll(session));
				Assert.Single(rfcStatuses.RemoveDuplicates(new RequestForChangeStatusCollection { rfcStatus, rfcStatuses.Retrieve(other, rfcStatus.Id) }));
				Assert.Single(rfcStatuses.RemoveDuplicates(new RequestForChangeStatusInfoCollection { rfcStatusInfo, rfcStatuses.RetrieveInfo(other, rfcStatus.Id) }));
			}
		}

		[Fact]
		public void ReviewerPolicyAndViewableDecisionCounts()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				User user = Save(session, new User());
				User otherUser = Save(session, new User());
				ChangeManagementPolicy p1 = Save(session, new ChangeManagementPolicy());
				ChangeManagementPolicy p2 = Save(session, new ChangeManagementPolicy());
				// user gets three reviewer rows, two on p1 and one on p2, while the fourth row
				// belongs to otherUser on a policy of its own.
				ChangeReviewer r1 = Save(session, new ChangeReviewer { User = user, Policy = p1 });
				Save(session, new ChangeReviewer { User = user, Policy = p1 });
				Save(session, new ChangeReviewer { User = user, Policy = p2 });
				ChangeReviewer r4 = Save(session, new ChangeReviewer { User = otherUser, Policy = Save(session, new ChangeManagementPolicy()) });
				// user has three reviewer rows but only two distinct policies, p1 and p2, so the
				// count is 2. The repeated p1 row counts once, and otherUser's row does not count
				// at all.
				Assert.Equal(2, ChangeReviewerDAO.Instance().GetPolicyCountForUser(session, user.Id));

				// open has a status that is not terminated and ended has a terminated one. The RFC
				// saved inline on the next decision has no status at all.
				RequestForChange open = Save(session, new RequestForChange { Status = Save(session, new RequestForChangeStatus()) });
				RequestForChange ended = Save(session, new RequestForChange { Status = Save(session, new RequestForChangeStatus { IsTerminated = true }) });
				Decision d1 = Save(session, new Decision { Reviewer = r1, RequestForChange = open });
				Save(session, new Decision { Reviewer = r1, RequestForChange = Save(session, new RequestForChange()) });
				Save(session, new Decision { Reviewer = r1, RequestForChange = ended });
				Save(session, new Decision { Reviewer = r4, RequestForChange = open });
				DecisionDAO decisions = DecisionDAO.Instance();
				// r1 has three decisions: the ones on open and on the RFC without a status count,
				// and the one on ended does not. r4's decision belongs to otherUser, so the total
				// is 2.
				Assert.Equal(2, decisions.GetViewableDecisionCountForReviewer(session, user.Id));
				Assert.Contains(d1, decisions.GetAll(session));
				Assert.Single(decisions.RemoveDuplicates(new DecisionCollection { d1, decisions.Retrieve(other, d1.Id) }));
			}
		}

		[Fact]
		public void RequestsForChangeOnWorkOrders()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Incident w1 = Save(session, new Incident());
				Incident w2 = Save(session, new Incident());
				Incident w3 = Save(session, new Incident());
				RequestForChangeStatus ended = Save(session, new RequestForChangeStatus { IsTerminated = true });
				// w1 has two RFCs in the ChangeApplicationDates state: rfc1 with no status and
				// rfc2 with a terminated one. w2 has rfc3, with a live status and the default
				// state, and w3 has one terminated RFC.
				RequestForChange rfc1 = Save(session, new RequestForChange { WorkOrder = w1, State = RequestForChangeState.ChangeApplicationDates });
				RequestForChange rfc2 = Save(session, new RequestForChange { WorkOrder = w1, State = RequestForChangeState.ChangeApplicationDates, Status = ended });
				RequestForChange rfc3 = Save(session, new RequestForChange { WorkOrder = w2, Status = Save(session, new RequestForChangeStatus()) });
				Save(session, new RequestForChange { WorkOrder = w3, Status = ended });

				RequestForChangeDAO dao = RequestForChangeDAO.Instance();
				// The plain count ignores status, so w1 has 2 and w3 has 1 even though w3's only
				// RFC is terminated.
				Assert.Equal(2, dao.GetRequestForChangeCount(session, w1.Id));
				Assert.Equal(1, dao.GetRequestForChangeCount(session, w3.Id));
				// Pending leaves out terminated RFCs, and an RFC with no status counts as pending.
				// So w1 keeps rfc1 only, w2 keeps rfc3, and w3 drops to 0.
				Assert.Equal(1, dao.GetPendingRequestForChangeCount(session, w1.Id));
				Assert.Equal(1, dao.GetPendingRequestForChangeCount(session, w2.Id));
				Assert.Equal(0, dao.GetPendingRequestForChangeCount(session, w3.Id));
				Assert.Equal(rfc3, dao.GetByWorkOrderId(session, w2.Id));
				// GetByWorkOrderId expects exactly one match. w1's two RFCs raise
				// MultipleObjectsFoundException, and a fresh incident with none raises
				// ObjectNotFoundException.
				Assert.Throws<MultipleObjectsFoundException>(() => dao.GetByWorkOrderId(session, w1.Id));
				Assert.Throws<ObjectNotFoundException>(() => dao.GetByWorkOrderId(session, Save(session, new Incident()).Id));
				// The id list covers w1 and w2, so all three of their RFCs are expected whatever
				// their status. w3's RFC stays out.
				Assert.Equal(new[] { rfc1.Id, rfc2.Id, rfc3.Id }, Ids(dao.FindRequestForChangesByWorkOrderIdList(session, new List<int> { w1.Id, w2.Id }).Cast<BusinessObject>()));
				// Only rfc1 is both in ChangeApplicationDates and not terminated. rfc2 fails on
				// its status and rfc3 on its state.
				RequestForChangeCollection candidates = dao.FindMonitoringCandidates(session);
				Assert.Contains(rfc1, candidates);
				Assert.DoesNotContain(rfc2, candidates);
				Assert.DoesNotContain(rfc3, candidates);
				Assert.Contains(rfc2, dao.GetAll(session));
				Assert.Single(dao.RemoveDuplicates(new RequestForChangeCollection { rfc1, dao.Retrieve(other, rfc1.Id) }));
			}
		}
	}
}
