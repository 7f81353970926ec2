/*
 * Keeps a chain of copies of one GameObject strung between a root and an end, spaced by spacer.
 * Each clone links to its previous and next neighbour and caches the chain's root and end. The
 * link setters push changes backward, so setting a clone's end also updates each unpinned
 * predecessor. Each frame, Update renumbers the clone from its predecessor, settles root and end,
 * and refreshes cached distances. It then removes a predecessor that sits too close, snaps middle
 * clones into line, and inserts a new copy where a gap grows past twice the spacing.
 */
using UnityEngine;

public class CloneObject : MonoBehaviour
{
    public int m_index;
    /// <summary>
    /// Reading walks back through the chain, recomputing each predecessor's index in turn, so the
    /// cost grows with chain length; a clone with no predecessor returns its stored m_index
    /// unchanged. Setting ignores the value and renames the GameObject to the computed index.
    /// </summary>
    public int index
    {
        get
        {
            if (previousClone != null)
            {
                m_index = previousClone.index + 1;
            }
            return m_index;
        }
        set
        {
            name = "" + index;
        }
    }

    public void RootIsThis()
    {
        rootClone = this;
        m_rootClone = this;
        // The copy starts with this component's field values, so pin is cleared on it before
        // linking. Assigning its previous link also numbers it one past this clone.
        GameObject clone = Instantiate(this.gameObject, transform.position + transform.forward * spacer, transform.rotation) as GameObject;
        clone.transform.name = "endClone";
        nextClone = clone.GetComponent("CloneObject") as CloneObject;
        nextClone.pin = false;
        nextClone.previousClone = this;
        nextClone.rootClone = this;
        endClone = nextClone;
        // The index setter renames the copy to its number, replacing the name given above.
        endClone.index = index + 1;
        endClone.previousClone = this;
        endClone.rootClone = this;
    }

    public CloneObject m_rootClone;
    public void Propogate()
    {
    }

    public CloneObject rootClone
    {
        get
        {
            if (m_rootClone != null)
            {
                return m_rootClone;
            }
            else
            {
                return m_rootClone;
            }
        }
        // Assigning a root also marks this clone as its predecessor's end, which the endClone
        // setter then carries further back.
        set
        {
            m_rootClone = value;
            if (previousClone != null)
            {
                previousClone.endClone = this;
            }
        }
    }
    public CloneObject m_nextClone;
    public CloneObject nextClone
    {
        get
        {
            return m_nextClone;
        }
        set
        {
            m_nextClone = value;
        }
    }
    public float m_spacer = 2f;
    public float spacer
    {
        get
        {
            return m_spacer;
        }
        set
        {
            m_spacer = value;
        }
    }
    public CloneObject m_previousClone;
    public CloneObject previousClone
    {
        get
        {
            return m_previousClone;
        }
        set
        {
            m_previousClone = value;
            // A copy left with no previous link keeps its index.
            if (m_previousClone != null)
                index = m_previousClone.index + 1;
        }
    }
    public CloneObject m_endClone;
    public CloneObject endClone
    {
        get
        {
            return m_endClone;
        }
        set
        {
            // Assignment recurses backward through the chain and stops at a clone whose
            // predecessor is pinned or missing, so a pinned clone keeps its own end.
            m_endClone = value;
            if (previousClone != null && previousClone.pin != true)
            {
                previousClone.endClone = m_endClone;
            }
        }
    }

    private float m_distanceToEnd;
    public float distanceToEnd
    {
        get
        {
            if (endClone != null)
            {
                m_distanceToEnd = Vector3.Distance(transform.position, endClone.transform.position);
            }
            else
            {
                // Returns -1 when no end is linked; the other distance getters follow the same
                // rule for their own link.
                m_distanceToEnd = -1;
            }
            return m_distanceToEnd;
        }
        set
        {
            m_distanceToEnd = value;
        }
    }
    private float m_distanceFromRoot;
    public float distanceFromRoot
    {
        get
        {
            if (rootClone != null)
            {
                m_distanceFromRoot = Vector3.Distance(transform.position, rootClone.transform.position);
            }
            else
            {
                m_distanceFromRoot = -1;
            }
            return m_distanceFromRoot;
        }
        set
        {
            m_distanceFromRoot = value;
        }
    }
    private float m_pathDistance;
    public float pathDistance
    {
        get
        {
            if (rootClone != null && endClone != null)
            {
                m_pathDistance = Vector3.Distance(endClone.transform.position, rootClone.transform.position);
            }
            // Keeps the last computed value while either link is missing.
            return m_pathDistance;
        }
        set
        {
            m_pathDistance = value;
        }
    }

    public bool m_propogate;
    public bool propogate
    {
        get
        {
            return m_propogate;
        }
        set
        {
            m_propogate = value;
            if (m_propogate)
            {
                // Cleared at once, so setting true acts as a one-shot trigger. With spacer 2 and
                // the predecessor 5 units away, 5 > 2 and a copy is placed 2 units behind along
                // this clone's forward axis. With no predecessor the distance is -1 and nothing
                // spawns.
                m_propogate = false;
                if (distanceToPrevious > spacer)
                {
                    GameObject clone = Instantiate(this.gameObject, transform.position - transform.forward * spacer, transform.rotation) as GameObject;
                    clone.transform.name = "clone";
                    // The copy carries this clone's field values, including its previous link, so
                    // it sits between this clone and its old predecessor.
                    previousClone = clone.GetComponent("CloneObject") as CloneObject;
                    previousClone.rootClone = rootClone;
                    previousClone.endClone = this;
                    previousClone.nextClone = this;
                }
            }


        }
    }

    private float m_distanceToNext;
    public float distanceToNext
    {
        get
        {
            if (nextClone != null)
            {
                m_distanceToNext = Vector3.Distance(transform.position, nextClone.transform.position);
            }
            else
            {
                m_distanceToNext = -1;
            }
            return m_distanceToNext;
        }
        set
        {
            m_distanceToNext = value;
        }
    }

    private float m_distanceToPrevious;
    public float distanceToPrevious
    {
        get
        {
            if (previousClone != null)
            {
                m_distanceToPrevious = Vector3.Distance(transform.position, previousClone.transform.position);
            }
            else
            {
                m_distanceToPrevious = -1;
            }
            return m_distanceToPrevious;
        }
        set
        {
            m_distanceToPrevious = value;
        }
    }

    private Vector3 m_directionToEnd;
    public Vector3 directionToEnd
    {
        get
        {
            if (endClone != null)
            {
                m_directionToEnd = endClone.transform.position - transform.position;
                // Reading this also turns the object to face its end, a side effect that Update
                // and the positioning step rely on.
                transform.rotation = Quaternion.LookRotation(m_directionToEnd);
            }
            return m_directionToEnd;
        }
        set
        {
            m_directionToEnd = value;
        }
    }
    private Vector3 m_directionToNext;
    public Vector3 directionToNext
    {
        get
        {
            if (nextClone != null)
            {
                m_directionToNext = nextClone.transform.position - transform.position;
            }
            return m_directionToNext;
        }
        set
        {
            m_directionToNext = value;
        }
    }
    
    public bool m_pin;
    public bool pin
    {
        get
        {
            return m_pin;
        }
        set
        {
            m_pin = value;
            if (m_pin)
            {
            }
        }
    }
    void Update()
    {
        // Renames this clone from its predecessor's number.
        if (previousClone != null)
        {
            index = previousClone.index + 1;
        }

        // A pinned clone with no next becomes a root and spawns an end copy. Otherwise the root is
        // inherited from the predecessor, moving one step along the chain per frame.
        if (m_pin && nextClone == null)
        {
            rootClone = this;
            RootIsThis();
        }
        else if (previousClone != null && previousClone.rootClone != null)
        {
            rootClone = previousClone.rootClone;
        }


        // The end is found one step forward: the next clone's end if it has one, else the next
        // clone itself.
        if (pin)
        {
            rootClone = this;
            if (nextClone != null)
            {
                if (nextClone.endClone != null)
                {
                    endClone = nextClone.endClone;
                }
                else
                {
                    endClone = nextClone;
                }
            }
        }
        else
        {
            if (nextClone != null)
            {
                if (nextClone.endClone != null)
                {
                    endClone = nextClone.endClone;
                }
                else
                {
                    endClone = nextClone;
                }
                
            }
        }
        if (nextClone != null)
        {
                // A pinned next clone bounds this segment, overriding any end it reports.
                if (nextClone.pin)
                {
                    endClone = nextClone;
                }
        }

        // These self-assignments call each getter to refresh its cached value before positions
        // change below.
        distanceToEnd = distanceToEnd;
        distanceFromRoot = distanceFromRoot;

        directionToEnd = directionToEnd;
        directionToNext = directionToNext;

        distanceToNext = distanceToNext;
        distanceToPrevious = distanceToPrevious;

        index = index;

        if (nextClone != null)
        {
            if (nextClone.pin)
            {
                endClone = nextClone;
            }
        }

        // With spacer 2, a predecessor nearer than 1.9 is removed and its links bypass it. The 0.1
        // margin keeps a clone placed exactly spacer away by the next step from being removed.
        // DestroyImmediate removes the object before the checks below run.
        if (distanceToPrevious < spacer - .1 && previousClone != null)
        {
            previousClone.endClone = this;
            previousClone.nextClone = this;
            CloneObject destroyClone = previousClone;
            previousClone = previousClone.previousClone;
            DestroyImmediate(destroyClone.gameObject);

        }

        if (previousClone != null && nextClone != null)
        {
            // Only clones with both neighbours move, so root and end stay in place. With the
            // predecessor at the origin, the root facing +z toward the end and spacer 2, this
            // clone lands at (0, 0, 2).
            transform.position = previousClone.transform.position + rootClone.directionToEnd.normalized * spacer;
        }


        // Computed after the snap above. With spacer 2, a gap over 4 inserts a copy 2 units along
        // the predecessor's forward axis. A missing predecessor gives -1, so this never runs
        // without one.
        if (distanceToPrevious > spacer * 2)
        {
            GameObject clone = Instantiate(this.gameObject, previousClone.transform.position + previousClone.transform.forward * spacer, previousClone.transform.rotation) as GameObject;
            clone.transform.name = "clone";
            previousClone = clone.GetComponent("CloneObject") as CloneObject;
            previousClone.nextClone = this;
            previousClone.endClone = endClone;
        }

    }
}
