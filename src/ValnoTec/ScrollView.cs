/*
 * Drag-to-scroll for a world-space viewport along one axis. Update watches the mouse: a press
 * inside boundImage arms a drag, moving more than 0.15 world units starts it, and the viewport
 * then follows the pointer, clamped to the content limits when lockBound is set. On release, the
 * last frame's movement becomes momentum in MoveAdd or, in fixed-step mode, a snap to a step
 * through MoveTo. Starting a drag or calling MoveToPosition stops any running coroutine first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
namespace ValnoTec{
    public class ScrollView : MonoBehaviour
    {
        /// <summary>
        /// The enum values double as axis weights in GetDirection: vertical (0) gives (0,1) and
        /// horizoltal (1) gives (1,0).
        /// </summary>
        public enum TypeScroll{
            vertical, horizoltal
        }
        /// <summary>
        /// Each MoveAdd frame divides the speed factor by 1 + friction, so with 0.2 it goes 1,
        /// 0.833, 0.694 and so on.
        /// </summary>
        [SerializeField] float friction = 0.2f;
        /// <summary>
        /// Scales the spring-back speed (10 times this value) used when momentum leaves the
        /// viewport past a limit with lockBound off.
        /// </summary>
        [SerializeField] private float forceAmplitude = 1;
        /// <summary>
        /// Converts mouse positions to world space, and Update returns at once while it is unset.
        /// </summary>
        [SerializeField] private Camera cameraView;
        /// <summary>
        /// In fixed-step mode, a release movement whose squared length is below this value counts
        /// as no flick.
        /// </summary>
        [SerializeField] private float forceScroll = 0.2f;
        /// <summary>
        /// Every handler in the invocation list must return true for scrolling to be active.
        /// </summary>
        [HideInInspector] public Func<bool> condition;
        private bool enableScrollView = true;

        [Header("Object")]
        [SerializeField] private GameObject viewPort;
        [SerializeField] private SpriteRenderer boundImage;
        [SerializeField] private SpriteRenderer content;
        
        [Header("Settings")]
        [SerializeField] private TypeScroll type;
        [SerializeField] private bool fixedStep;
        [SerializeField] private float distanceStep;
        /// <summary>
        /// Pointer position minus the viewport's local position when the drag starts, so the
        /// viewport keeps its offset under the pointer.
        /// </summary>
        private Vector3 offsetPosition;
        /// <summary>
        /// Pointer position from the previous frame, used to compute the release speed.
        /// </summary>
        private Vector3 oldMousePosition;
        private bool push;
        /// <summary>
        /// When set, drags and momentum are hard-clamped to the content limits; otherwise momentum
        /// may overshoot and MoveAdd springs back with MoveTo.
        /// </summary>
        [SerializeField] private bool lockBound;
        /// <summary>
        /// Touch count recorded at the last arm, so a different count arms again.
        /// </summary>
        private int touchCount;
        /// <summary>
        /// Recomputed from boundImage on every access.
        /// </summary>
        private Bounds bound => GetBounds(boundImage);
        [HideInInspector]
        public bool EnableScrollView { get => enableScrollView; set{
            enableScrollView = value;
            if(!enableScrollView) push = false;
        } }
        /// <summary>
        /// Returns the first camera in Camera.allCameras whose orthographic view rectangle strictly
        /// contains this object's position, or null if none does.
        /// </summary>
        private Camera GetCameraView() {
            for (int i = 0; i < Camera.allCamerasCount; i++) {
                if (InCamera(Camera.allCameras[i]))
                    return Camera.allCameras[i];
            }
            return null;
        }
        private bool InCamera(Camera camera) {
            Vector3 position = transform.position;
            Vector3 center = camera.transform.position;
            // The half-width is orthographicSize scaled by the screen aspect: size 5 on 1920x1080
            // gives 5 * 1920 / 1080, about 8.89.
            Vector2 extends = new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);
            return (position.x < center.x + extends.x && position.x > center.x - extends.x) && (position.y < center.y + extends.y && position.y > center.y - extends.y);
        }



        /// <summary>
        /// Builds bounds from the texture size rather than the renderer bounds, taking half the
        /// pixels over pixels-per-unit times the local scale. A 512x256 texture at 100 PPU and
        /// scale 2 gives extents (5.12, 2.56). The halving is integer division, so a 101-pixel
        /// width counts as 50.
        /// </summary>
        private Bounds GetBounds(SpriteRenderer spriteRender) {
            Bounds bound = new Bounds();
            Vector2 center = spriteRender.transform.position;
            bound.center = center;
            Vector2 extends = new Vector2(spriteRender.sprite.texture.width / 2, spriteRender.sprite.texture.height / 2) / spriteRender.sprite.pixelsPerUnit;
            extends.x *= spriteRender.transform.localScale.x;
            extends.y *= spriteRender.transform.localScale.y;
            bound.extents = extends;
            return bound;
        }
        /// <summary>
        /// Unlike InCamera, points on an edge count as inside.
        /// </summary>
        private bool InBound(Vector3 point){
            return (point.x <= bound.center.x + bound.extents.x && point.x >= bound.center.x - bound.extents.x) && (point.y <= bound.center.y + bound.extents.y && point.y >= bound.center.y - bound.extents.y);
        }
        private Vector2 GetDirection(){
            return new Vector2((float)type, 1-(float)type);
        }
        private Vector3 mousePosition {get => cameraView.ScreenToWorldPoint(Input.mousePosition);}
        /// <summary>
        /// Walks the invocation list so every handler's result counts, not only the last one's, and
        /// the first false ends the check.
        /// </summary>
        private bool active { get {
            if (condition == null) return true;
            foreach (Func<bool> handler in condition.GetInvocationList()) {
                if(!handler.Invoke()) return false;
            }
            return true;
        } }
        private void Update() {
            if(cameraView == null) return;
            // Arms on a mouse press, or when the touch count differs from the one stored at the
            // last arm; && binds tighter than ||.
            if(Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.touchCount != touchCount){
                 // Arming records pushPos but does not start the drag, because push stays false.
                 if(EnableScrollView && InBound(mousePosition) && active){
                    touchCount = Input.touchCount;
                    push = false;
                    canPush = true;
                    pushPos = mousePosition;
                }
            }
            // While armed, the drag starts once the pointer is more than 0.15 units from pushPos.
            // offsetPosition is taken on that frame so the viewport does not jump, and canPush
            // then turns false so this runs once per press.
            if(active && !push && canPush && InBound(mousePosition)){
                push = Vector3.Distance(mousePosition, pushPos) > 0.15f;
                offsetPosition = mousePosition - viewPort.transform.localPosition;
                canPush = !push;
                if(push){
                    // Stops momentum or snap coroutines so that they do not move the viewport
                    // during the drag.
                    StopAllCoroutines();
                }
            }
            if(Input.GetMouseButton(0) && push){
                // Multiplying by the axis weights pins the cross-axis local coordinate to 0.
                Vector3 position = (mousePosition - offsetPosition);
                position.x = position.x * GetDirection().x;
                position.y = position.y * GetDirection().y;
                if(lockBound){
                    float left = GetLeft();
                    float right = GetRight();
                    float top = GetTop();
                    float bottom = GetBottom();
                    if(type == TypeScroll.horizoltal){
                        // Past a limit, offsetPosition is taken again from the current pointer, so
                        // moving back inward takes effect at once instead of first retracing the
                        // overshoot.
                        if(position.x < right || position.x > left){
                            touchCount = Input.touchCount;
                            offsetPosition = mousePosition - viewPort.transform.localPosition;
                        }
                        // Horizontally, right is the lower x limit and left is the upper one.
                        position.x = Mathf.Max(position.x, right);
                        position.x = Mathf.Min(position.x, left);
                    }else{
                        if(position.y < top || position.y > bottom){
                            touchCount = Input.touchCount;
                            offsetPosition = mousePosition - viewPort.transform.localPosition;
                        }
                        // Vertically, top is the lower y limit and bottom is the upper one.
                        position.y = Mathf.Max(position.y, top);
                        position.y = Mathf.Min(position.y, bottom);
                    }
                }
                viewPort.transform.localPosition = position;
            }
            if(Input.GetMouseButtonUp(0)) {
                OnUp();
            }
            // Stored after OnUp, so the release speed is this frame's movement.
            oldMousePosition = mousePosition;
        }
        /// <summary>
        /// Called on mouse release and on focus change; only a drag in progress produces motion,
        /// and both flags are cleared either way.
        /// </summary>
        private void OnUp () {
            if(push){
                // Speed is the pointer movement over the last frame in world units, restricted to
                // the scroll axis.
                Vector3 speed = (mousePosition - oldMousePosition);
                speed.x *= GetDirection().x;
                speed.y *= GetDirection().y;
                if(!fixedStep){
                    StartCoroutine(MoveAdd(speed));
                }else{
                    Vector3 pos = viewPort.transform.position;
                    // A small flick becomes zero and the snap lands on the nearest step; otherwise
                    // the target moves one distanceStep in the flick direction and then rounds x
                    // to a step multiple. With step 2, x 3.4 and a flick right, 5.4 rounds to 6.
                    if(Vector3.SqrMagnitude(speed) < forceScroll) speed = Vector3.zero;
                    pos += speed.normalized * distanceStep;
                    pos.x = Mathf.RoundToInt(pos.x / distanceStep) * distanceStep;
                    // Runs at lerp speed 5 with no delay, after stopping other coroutines.
                    MoveToPosition(pos, 5, 0);
                }
            }
            push = false;
            canPush = false;
        }
        private void OnApplicationFocus () {
            OnUp();
        }
        private bool canPush;
        private Vector3 pushPos;
        /// <summary>
        /// Clamps only the scroll-axis component, using the same ranges as a locked drag.
        /// </summary>
        public Vector3 GetPositionInBound(Vector3 position){
            float left = GetLeft();
            float right = GetRight();
            float top = GetTop();
            float bottom = GetBottom();
            if(type == TypeScroll.horizoltal){
                position.x = Mathf.Max(position.x, right);
                position.x = Mathf.Min(position.x, left);
            }else{
                position.y = Mathf.Max(position.y, top);
                position.y = Mathf.Min(position.y, bottom);
            }
            return position;
        }
        /// <summary>
        /// With content half-width 10, bound half-width 4, bound center 0 and content local x 0,
        /// left is 6 and right is -6, so x stays in [-6, 6]. If the content is narrower than the
        /// bound, left falls below right and the clamps settle on left.
        /// </summary>
        private float GetLeft() {
            return GetBounds(content).extents.x - bound.extents.x + bound.center.x - content.transform.localPosition.x;
        }
        private float GetRight() {
            return -GetBounds(content).extents.x + bound.extents.x + bound.center.x - content.transform.localPosition.x;
        }
        private float GetBottom() {
            return GetBounds(content).extents.y - bound.extents.y + bound.center.y - content.transform.localPosition.y;
        }
        private float GetTop() {
            return -GetBounds(content).extents.y + bound.extents.y + bound.center.y - content.transform.localPosition.y;
        }
        /// <summary>
        /// Adds direction times a decaying factor to the viewport's world position each frame,
        /// starting at 1. Without clamping, total travel is (1 + friction) / friction times the
        /// release speed, which is 6 times for friction 0.2.
        /// </summary>
        IEnumerator MoveAdd(Vector3 direction){
            float speed = 1;
            bool exceeded = true;
            while(speed > 0) {
                Vector3 position = viewPort.transform.position;
                position += direction * speed;
                speed /= 1f + friction;
                // Unlocked: the current position, before this frame's move, is checked against the
                // limits, and at most one MoveTo spring-back starts because exceeded then turns
                // false.
                if(!lockBound){
                    if(exceeded){
                        if(GetDirection().x == 1){
                            if(viewPort.transform.position.x > GetLeft()){
                                exceeded = false;
                                Vector3 pos = viewPort.transform.position;
                                pos.x = GetLeft();
                                StartCoroutine(MoveTo(pos, 10*forceAmplitude, 0));
                            }
                            if(viewPort.transform.position.x < GetRight()){
                                exceeded = false;
                                Vector3 pos = viewPort.transform.position;
                                pos.x = GetRight();
                                StartCoroutine(MoveTo(pos, 10*forceAmplitude, 0));
                            }
                        }
                        if(GetDirection().y == 1){
                            if(viewPort.transform.position.y > GetBottom()){
                                exceeded = false;
                                Vector3 pos = viewPort.transform.position;
                                pos.y = GetBottom();
                                StartCoroutine(MoveTo(pos, 10*forceAmplitude, 0));
                            }
                            if(viewPort.transform.position.y < GetTop()){
                                exceeded = false;
                                Vector3 pos = viewPort.transform.position;
                                pos.y = GetTop();
                                StartCoroutine(MoveTo(pos, 10*forceAmplitude, 0));
                            }
                        }
                    }
                }else {
                    if(GetDirection().x == 1){
                        if(position.x > GetLeft()) {
                            position.x = GetLeft();
                            viewPort.transform.position = position;
                            speed = 0;
                        }
                        if(position.x < GetRight()) {
                            position.x = GetRight();
                            viewPort.transform.position = position;
                            speed = 0;
                        }
                    }
                    if(GetDirection().y == 1){
                        if(position.y > GetBottom()) {
                            position.y = GetBottom();
                            viewPort.transform.position = position;
                            speed = 0;
                        }
                        if(position.y < GetTop()){
                            position.y = GetTop();
                            viewPort.transform.position = position;
                            speed = 0;
                        }
                    }
                }
                
                viewPort.transform.position = position;
                yield return null;
            }
        }
        public void MoveToPosition (Vector3 end, float speed, float timeDelay) {
            StopAllCoroutines ();
            StartCoroutine(MoveTo(end, speed, timeDelay));
        }
        public Action<Vector3> onLookCenter {set; get;}
        private Vector3 posCenter;
        /// <summary>
        /// Eases toward end, a world position turned into a local one by subtracting the parent's
        /// position. Each frame covers speed times the unscaled delta of the remaining gap, so
        /// Time.timeScale has no effect. Unity's Vector3 comparison is approximate, so the loop
        /// stops once the gap is tiny.
        /// </summary>
        IEnumerator MoveTo (Vector3 end, float speed, float timeDelay = 0) {
            yield return new WaitForSeconds (timeDelay);
            end -= viewPort.transform.parent.position;
            end.z = viewPort.transform.localPosition.z;
            while (viewPort.transform.localPosition != end) {
                Vector3 endPos = Vector3.LerpUnclamped(viewPort.transform.localPosition, end, speed * Time.unscaledDeltaTime);
                // In fixed-step mode, each step is clamped to the content limits.
                if(fixedStep){
                    if(GetDirection().x == 1){
                        endPos.x = Mathf.Min(endPos.x, GetLeft());
                        endPos.x = Mathf.Max(endPos.x, GetRight());
                    }
                    if(GetDirection().y == 1){
                        endPos.y = Mathf.Min(endPos.y, GetBottom());
                        endPos.y = Mathf.Max(endPos.y, GetTop());
                    }
                }
                

                // onLookCenter fires only when the x-rounded position changes: with step 2, moving
                // from x 0.9 to 1.1 changes it from 0 to 2. y and z are not rounded, so any change
                // in them also fires it.
                Vector3 pos = endPos;
                pos.x = Mathf.RoundToInt(pos.x / distanceStep) * distanceStep;
                if(pos != posCenter){
                    posCenter = pos;
                    if(onLookCenter != null) onLookCenter(posCenter);
                }

                viewPort.transform.localPosition = endPos;
                yield return null;
            }
        }
    }
}
