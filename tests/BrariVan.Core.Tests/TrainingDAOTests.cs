/*
 * Tests the training course and course enrollment DAOs. Each test first runs
 * TestSupport.AllAndDuplicates on two new records, then checks the name or user finder, the Info
 * view, Convert back to the full object, and RemoveDuplicates on Info copies taken from two
 * sessions.
 */
using System.Linq;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.DAO.Training;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class TrainingDAOTests
	{
		[Fact]
		public void TrainingCoursesByNameAndInfos()
		{
			TrainingCourseDAO dao = TrainingCourseDAO.Instance();
			string name = TestSupport.Unique("course");
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new TrainingCourse { Name = name }, dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// This course's name only starts with the shared name, so the next assertion shows
				// that GetAllByName matches the whole name.
				int otherName = (int)dao.Create(session, new TrainingCourse { Name = name + "x" });
				// The results are sorted because the finder's order is not relied on, while ids is
				// in creation order.
				Assert.Equal(ids, dao.GetAllByName(session, name).Select(c => c.Id).OrderBy(i => i));

				TrainingCourseInfo info = dao.RetrieveInfo(session, ids[0]);
				Assert.Equal(name, info.Name);
				Assert.Equal(ids[0], dao.Convert(session, info).Id);
				Assert.Contains(otherName, dao.GetAllInfos(session).Select(i => i.Id));
				TrainingCourseInfoCollection infos = new TrainingCourseInfoCollection { info, dao.RetrieveInfo(other, ids[0]), dao.RetrieveInfo(session, ids[1]) };
				Assert.Equal(ids, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}

		[Fact]
		public void CourseEnrollmentsForUserAndInfos()
		{
			CourseEnrollmentDAO dao = CourseEnrollmentDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession second = new DBSession())
			{
				User user = new User();
				User otherUser = new User();
				session.Session.Save(user);
				session.Session.Save(otherUser);
				// Both enrollments belong to user, and AllAndDuplicates makes them on a DBSession
				// of its own.
				int[] ids = TestSupport.AllAndDuplicates(dao, () => new CourseEnrollment { User = user }, dao.GetAll, dao.RemoveDuplicates);
				int other = (int)dao.Create(session, new CourseEnrollment { User = otherUser });

				Assert.Equal(ids, dao.FindForUser(session, user).Select(e => e.Id).OrderBy(i => i));
				// otherUser is new, so its only enrollment is the one just made.
				Assert.Equal(new[] { other }, dao.FindForUser(session, otherUser).Select(e => e.Id));

				CourseEnrollmentInfo info = dao.RetrieveInfo(session, other);
				Assert.Equal(other, dao.Convert(session, info).Id);
				Assert.Contains(other, dao.GetAllInfos(session).Select(i => i.Id));
				CourseEnrollmentInfoCollection infos = new CourseEnrollmentInfoCollection { info, dao.RetrieveInfo(second, other), dao.RetrieveInfo(session, ids[0]) };
				// The expected order is other, then ids[0], because RemoveDuplicates keeps first
				// occurrences in collection order rather than sorting by id.
				Assert.Equal(new[] { other, ids[0] }, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}
	}
}
