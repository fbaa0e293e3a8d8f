/*
 * Issues integer ids: fresh ids count up from 0 through fMaxId, and ids returned through deleteId
 * are reused first, the earliest returned first.
 */
using System.Collections.Generic;
using System.Linq;

namespace RmsCreator
{
    public class CIdProvider
    {
        private int fMaxId;
        private List<int> fUnUsedIdList = new List<int>();

        public CIdProvider()
        {        
        }

        public CIdProvider Clone()
        {
            CIdProvider idProvider = new CIdProvider();
            idProvider.fMaxId = fMaxId;
            idProvider.fUnUsedIdList = new List<int>(fUnUsedIdList);
            return idProvider;
        }

        /// <summary>
        /// There is no duplicate check, and an id passed twice would be handed out twice, so
        /// callers must pass only ids currently in use, as CIdAssignmentList.Remove does.
        /// </summary>
        public void deleteId(int id)
        {
            fUnUsedIdList.Add(id);
        }

        public int getUnUsedId()
        {
            int unUsedId = -1;
            if (fUnUsedIdList.Count > 0)
            {
                unUsedId = fUnUsedIdList.First();
                fUnUsedIdList.RemoveAt(0);
            }
            else
            {
                unUsedId = fMaxId;
                fMaxId++;
            }
            return unUsedId;
        }

        public void clear()
        {
            fMaxId = 0;
            fUnUsedIdList.Clear();
        }
    }
}
