// Stand-in for the maker's framework (bririlin): the drawing and touch surface, rewritten from GameView and its callers.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.surface
{
    public class SurfaceBase
    {
        private const int CLICK_SLOP = 8;

        public int lastTouchX;
        public int lastTouchY;
        public bool registTouch;
        public List<TouchComponent> Components = new List<TouchComponent>();

        private int width_ = 480;
        private int height_ = 800;
        private int scaleRatio_ = 100;

        private bool touching_;
        private long firstKey_ = -1;
        private long currentKey_ = -1;
        private int downX_;
        private int downY_;
        private int prevX_;
        private int prevY_;
        private bool moved_;
        private float dragX_;
        private float dragY_;
        private int prevKeys_;
        private List<TouchEvent> events_ = new List<TouchEvent>();

        public SurfaceBase()
        {
            IApplication app = IApplication.GetCurrentApp();
            if (app != null)
            {
                width_ = app.GetWidth();
                height_ = app.GetHeight();
            }
        }

        // The surface fills the screen from its top left corner.
        public int GetX()
        {
            return 0;
        }

        public int GetY()
        {
            return 0;
        }

        public int GetWidth()
        {
            return width_;
        }

        public int GetHeight()
        {
            return height_;
        }

        public void SetScaleRatio(int ratio)
        {
            scaleRatio_ = ratio;
        }

        public int GetScaleRatio()
        {
            return scaleRatio_;
        }

        public int GetGameWidth()
        {
            return width_ * 100 / scaleRatio_;
        }

        public int GetGameHeight()
        {
            return height_ * 100 / scaleRatio_;
        }

        public virtual bool IsGameSurface()
        {
            return false;
        }

        // host: one frame's drawing, which also registers the touch areas; new key presses go to OnKeyDown
        public void DrawFrame(Graphics g)
        {
            int keys = Canvas.GetInstance().GetKeypadState();
            int pressed = keys & ~prevKeys_;
            prevKeys_ = keys;
            if (pressed != 0)
            {
                OnKeyDown(pressed);
            }
            BeginTouchRegist(g);
            Draw(g);
            EndTouchRegist(g);
        }

        public virtual void Draw(Graphics g)
        {
        }

        public virtual void OnKeyDown(int key)
        {
        }

        public virtual void BeginTouchRegist(Graphics g)
        {
            Components = new List<TouchComponent>();
            registTouch = true;
        }

        public virtual void EndTouchRegist(Graphics g)
        {
            registTouch = false;
        }

        public TouchComponent AddTouchComponent(int id, int x, int y, int w, int h, int value, TouchOption opt)
        {
            TouchComponent c = new TouchComponent(id, x, y, w, h, value, opt);
            Components.Add(c);
            return c;
        }

        public void ClearTouchComponent()
        {
            Components.Clear();
        }

        public int GetComponentLength()
        {
            return Components.Count;
        }

        public TouchComponent GetComponent(int index)
        {
            return Components[index];
        }

        public TouchComponent GetComponent(int id, int value)
        {
            return FindKey(TouchComponent.GetKey(id, value));
        }

        public TouchComponent GetComponentId(int id)
        {
            foreach (TouchComponent c in Components)
            {
                if (c.id == id)
                {
                    return c;
                }
            }
            return null;
        }

        public bool IsTouch()
        {
            return touching_;
        }

        public bool CheckTouch(int id, int value)
        {
            return touching_ && (currentKey_ == TouchComponent.GetKey(id, value));
        }

        public bool CheckFirstTouch(int id)
        {
            return touching_ && (firstKey_ != -1) && ((int) (firstKey_ >> 32) == id);
        }

        public bool CheckFirstTouch(int id, int value)
        {
            return touching_ && (firstKey_ == TouchComponent.GetKey(id, value));
        }

        // the events of the input being dispatched
        public TouchEvent GetTouchEventId(int id, int type)
        {
            foreach (TouchEvent e in events_)
            {
                if ((e.component.id == id) && (e.type == type))
                {
                    return e;
                }
            }
            return null;
        }

        public TouchEvent GetTouchEventKey(long key, int type)
        {
            foreach (TouchEvent e in events_)
            {
                if ((e.component.GetKey() == key) && (e.type == type))
                {
                    return e;
                }
            }
            return null;
        }

        // host: touches in game-area coordinates
        public void TouchDown(int x, int y)
        {
            OnReceiveTouchEvent(new MotionEvent(MotionEvent.ACTION_DOWN, x, y));
        }

        public void TouchMove(int x, int y)
        {
            OnReceiveTouchEvent(new MotionEvent(MotionEvent.ACTION_MOVE, x, y));
        }

        public void TouchUp(int x, int y)
        {
            OnReceiveTouchEvent(new MotionEvent(MotionEvent.ACTION_UP, x, y));
        }

        // host: a two-finger pinch at x, y; d = the change in the distance between the fingers (positive spreads)
        public void Pinch(int x, int y, int d)
        {
            TouchComponent c = HitTest(x, y);
            if (c != null)
            {
                TouchEvent e = new TouchEvent(TouchEvent.TYPE_PINCH, c, x, y, 0, 0);
                e.pinch = d;
                OnTouchEvent(e);
            }
        }

        public virtual void OnReceiveTouchEvent(MotionEvent evt)
        {
            int x = evt.GetX();
            int y = evt.GetY();
            events_.Clear();
            switch (evt.GetAction())
            {
                case MotionEvent.ACTION_DOWN:
                    Down(x, y);
                    break;
                case MotionEvent.ACTION_MOVE:
                    if (!touching_)
                    {
                        return;
                    }
                    Move(x, y);
                    break;
                case MotionEvent.ACTION_UP:
                    if (!touching_)
                    {
                        return;
                    }
                    Up(x, y);
                    break;
            }
            lastTouchX = x;
            lastTouchY = y;
            foreach (TouchEvent e in events_.ToArray())
            {
                OnTouchEvent(e);
            }
        }

        protected virtual void OnTouchEvent(TouchEvent e)
        {
        }

        public virtual void RotateClear()
        {
            CancelTouch();
        }

        public virtual void DoEnd()
        {
            CancelTouch();
            Components.Clear();
        }

        private void CancelTouch()
        {
            touching_ = false;
            firstKey_ = -1;
            currentKey_ = -1;
        }

        private void Down(int x, int y)
        {
            touching_ = true;
            moved_ = false;
            downX_ = prevX_ = x;
            downY_ = prevY_ = y;
            dragX_ = dragY_ = 0;
            TouchComponent c = HitTest(x, y);
            firstKey_ = currentKey_ = (c == null) ? -1 : c.GetKey();
            if (c != null)
            {
                Add(TouchEvent.TYPE_DOWN, c, x, y, 0, 0);
                Add(TouchEvent.TYPE_OVER, c, x, y, 0, 0);
                Add(TouchEvent.TYPE_PRESS, c, x, y, 0, 0);
                if ((c.option != null) && (c.option.dragCell != null))
                {
                    AddCellDrag(c, x, y);
                }
            }
            AddPassThrough(TouchEvent.TYPE_DOWN, x, y);
        }

        private void Move(int x, int y)
        {
            int mdx = x - prevX_;
            int mdy = y - prevY_;
            prevX_ = x;
            prevY_ = y;
            if ((System.Math.Abs(x - downX_) > CLICK_SLOP) || (System.Math.Abs(y - downY_) > CLICK_SLOP))
            {
                moved_ = true;
            }
            TouchComponent first = FindKey(firstKey_);
            TouchComponent cur = Follow(first, x, y);
            if (cur != null)
            {
                Add(TouchEvent.TYPE_MOVE, cur, x, y, mdx, mdy);
            }
            if ((first != null) && first.IsDrag())
            {
                TouchOption o = first.option;
                if (o.dragCell != null)
                {
                    AddCellDrag(first, x, y);
                }
                else
                {
                    dragX_ += mdx;
                    dragY_ += mdy;
                    int cx = (o.dragGridW > 0) ? (int) (dragX_ / o.dragGridW) : 0;
                    int cy = (o.dragGridH > 0) ? (int) (dragY_ / o.dragGridH) : 0;
                    dragX_ -= cx * o.dragGridW;
                    dragY_ -= cy * o.dragGridH;
                    Add(TouchEvent.TYPE_GRID_DRAG, first, x, y, cx, cy);
                }
            }
            AddPassThrough(TouchEvent.TYPE_MOVE, x, y);
        }

        private void Up(int x, int y)
        {
            TouchComponent first = FindKey(firstKey_);
            TouchComponent cur = Follow(first, x, y);
            bool click = !moved_ && (cur != null) && (cur.GetKey() == firstKey_);
            CancelTouch();
            if (cur != null)
            {
                if (click)
                {
                    Add(TouchEvent.TYPE_CLICK, cur, x, y, 0, 0);
                }
                Add(TouchEvent.TYPE_UP, cur, x, y, 0, 0);
                Add(TouchEvent.TYPE_END, cur, x, y, 0, 0);
            }
            AddPassThrough(TouchEvent.TYPE_UP, x, y);
        }

        // the area the finger is on now (the first one while it keeps the touch); leaving one area and entering another
        private TouchComponent Follow(TouchComponent first, int x, int y)
        {
            bool keep = (first != null) && (first.IsDrag() || first.Check(4));
            TouchComponent cur = keep ? first : HitTest(x, y);
            long key = (cur == null) ? -1 : cur.GetKey();
            if (key != currentKey_)
            {
                TouchComponent old = FindKey(currentKey_);
                if (old != null)
                {
                    Add(TouchEvent.TYPE_LEAVE, old, x, y, 0, 0);
                }
                if (cur != null)
                {
                    Add(TouchEvent.TYPE_OVER, cur, x, y, 0, 0);
                }
                currentKey_ = key;
            }
            return cur;
        }

        private TouchComponent HitTest(int x, int y)
        {
            TouchComponent hit = null;
            foreach (TouchComponent c in Components)
            {
                if (!c.Check(1) && c.Contains(x, y) && ((hit == null) || (c.GetPriority() >= hit.GetPriority())))
                {
                    hit = c;
                }
            }
            return hit;
        }

        private TouchComponent FindKey(long key)
        {
            if (key == -1)
            {
                return null;
            }
            foreach (TouchComponent c in Components)
            {
                if (c.GetKey() == key)
                {
                    return c;
                }
            }
            return null;
        }

        private void AddPassThrough(int type, int x, int y)
        {
            foreach (TouchComponent c in Components)
            {
                if (c.Check(1) && c.Contains(x, y))
                {
                    Add(type, c, x, y, 0, 0);
                }
            }
        }

        // absolute drag over a grid of cells {x, y, w, h, cols, rows}: dx, dy = the cell under the finger
        private void AddCellDrag(TouchComponent c, int x, int y)
        {
            int[] d = c.option.dragCell;
            Add(TouchEvent.TYPE_CELL_DRAG, c, x, y, Cell(x - d[0], d[2], d[4]), Cell(y - d[1], d[3], d[5]));
        }

        private static int Cell(int offset, int size, int count)
        {
            if ((count <= 0) || (size <= 0))
            {
                return 0;
            }
            return System.Math.Clamp((int) ((long) offset * count / size), 0, count - 1);
        }

        private void Add(int type, TouchComponent c, int x, int y, int dx, int dy)
        {
            events_.Add(new TouchEvent(type, c, x, y, dx, dy));
        }
    }
}
