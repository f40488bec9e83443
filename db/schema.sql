CREATE TABLE User (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  email VARCHAR(100) NOT NULL UNIQUE,
  first_name VARCHAR(50) NOT NULL,
  middle_name VARCHAR(50),
  last_name VARCHAR(50) NOT NULL,
  birth_date DATETIME NOT NULL,
  age INT,
  password VARCHAR(100) NOT NULL,
  active BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE Viewer (
  ID INT PRIMARY KEY REFERENCES User (ID),
  working_place VARCHAR(100),
  working_place_type VARCHAR(100),
  working_place_description VARCHAR(500)
);

CREATE TABLE Contributor (
  ID INT PRIMARY KEY REFERENCES User (ID),
  specialization VARCHAR(100),
  portfolio_link VARCHAR(255),
  years_of_experience INT
);

CREATE TABLE Staff (
  ID INT PRIMARY KEY REFERENCES User (ID),
  hire_date DATETIME,
  working_hours INT,
  payment_rate DECIMAL(10,2),
  total_salary DECIMAL(12,2) AS (working_hours * payment_rate),
  role VARCHAR(20) NOT NULL CHECK (role IN ('reviewer', 'content manager'))
);

CREATE TABLE Content_Type (type VARCHAR(50) PRIMARY KEY);

CREATE TABLE Category (type VARCHAR(50) PRIMARY KEY);

CREATE TABLE Sub_Category (
  category_type VARCHAR(50) NOT NULL REFERENCES Category (type),
  name VARCHAR(50) NOT NULL,
  PRIMARY KEY (category_type, name)
);

CREATE TABLE Notification_Object (ID INT AUTO_INCREMENT PRIMARY KEY);

CREATE TABLE Announcement (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  sent_at DATETIME NOT NULL,
  notified_person_id INT NOT NULL REFERENCES User (ID),
  notification_object_id INT NOT NULL REFERENCES Notification_Object (ID) ON DELETE CASCADE
);

CREATE TABLE Content (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  link VARCHAR(50) NOT NULL,
  uploaded_at DATETIME NOT NULL,
  contributer_id INT NOT NULL REFERENCES Contributor (ID),
  category_type VARCHAR(50) REFERENCES Category (type),
  subcategory_name VARCHAR(50),
  type VARCHAR(50) REFERENCES Content_Type (type),
  FOREIGN KEY (category_type, subcategory_name) REFERENCES Sub_Category (category_type, name)
);

CREATE TABLE Original_Content (
  ID INT PRIMARY KEY REFERENCES Content (ID) ON DELETE CASCADE,
  content_manager_id INT REFERENCES Staff (ID),
  reviewer_id INT REFERENCES Staff (ID),
  review_status BOOLEAN,
  status BOOLEAN,
  rating DECIMAL(3,2)
);

CREATE TABLE to_be_reviewed (ID INT PRIMARY KEY REFERENCES Original_Content (ID) ON DELETE CASCADE);

CREATE TABLE to_be_filtered (ID INT PRIMARY KEY REFERENCES Original_Content (ID) ON DELETE CASCADE);

CREATE TABLE New_Request (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  accept_status BOOLEAN,
  specified BOOLEAN NOT NULL,
  information VARCHAR(500),
  viewer_id INT NOT NULL REFERENCES Viewer (ID),
  notif_obj_id INT NOT NULL REFERENCES Notification_Object (ID) ON DELETE CASCADE,
  contributer_id INT REFERENCES Contributor (ID)
);

CREATE TABLE New_Content (
  ID INT PRIMARY KEY REFERENCES Content (ID) ON DELETE CASCADE,
  new_request_id INT NOT NULL REFERENCES New_Request (ID)
);

CREATE TABLE Existing_Request (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  original_content_id INT NOT NULL REFERENCES Original_Content (ID) ON DELETE CASCADE,
  viewer_id INT NOT NULL REFERENCES Viewer (ID)
);

CREATE TABLE Rate (
  viewer_id INT NOT NULL REFERENCES Viewer (ID),
  original_content_id INT NOT NULL REFERENCES Original_Content (ID) ON DELETE CASCADE,
  date DATETIME NOT NULL,
  rating INT NOT NULL CHECK (rating BETWEEN 0 AND 5),
  PRIMARY KEY (viewer_id, original_content_id)
);

CREATE TABLE Comment (
  Viewer_id INT NOT NULL REFERENCES Viewer (ID),
  original_content_id INT NOT NULL REFERENCES Original_Content (ID) ON DELETE CASCADE,
  date DATETIME NOT NULL,
  text VARCHAR(500) NOT NULL,
  PRIMARY KEY (Viewer_id, original_content_id, date)
);

CREATE TABLE Message (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  sent_at DATETIME NOT NULL,
  contributer_id INT NOT NULL REFERENCES Contributor (ID),
  viewer_id INT NOT NULL REFERENCES Viewer (ID),
  sender_type BOOLEAN NOT NULL,
  read_at DATETIME,
  text VARCHAR(50) NOT NULL,
  read_status BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE Event (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(500),
  location VARCHAR(100),
  city VARCHAR(100),
  time DATETIME,
  entertainer VARCHAR(100),
  notification_object_id INT NOT NULL REFERENCES Notification_Object (ID),
  viewer_id INT NOT NULL REFERENCES Viewer (ID)
);

CREATE TABLE Event_Photos_Link (
  event_id INT NOT NULL REFERENCES Event (ID) ON DELETE CASCADE,
  link VARCHAR(255) NOT NULL,
  PRIMARY KEY (event_id, link)
);

CREATE TABLE Event_Videos_Link (
  event_id INT NOT NULL REFERENCES Event (ID) ON DELETE CASCADE,
  link VARCHAR(255) NOT NULL,
  PRIMARY KEY (event_id, link)
);

CREATE TABLE Advertisement (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(500),
  location VARCHAR(100),
  event_id INT REFERENCES Event (ID),
  viewer_id INT NOT NULL REFERENCES Viewer (ID)
);

CREATE TABLE Ads_Photo_Link (
  advertisement_id INT NOT NULL REFERENCES Advertisement (ID) ON DELETE CASCADE,
  link VARCHAR(255) NOT NULL,
  PRIMARY KEY (advertisement_id, link)
);

CREATE TABLE Ads_Video_Link (
  advertisement_id INT NOT NULL REFERENCES Advertisement (ID) ON DELETE CASCADE,
  link VARCHAR(255) NOT NULL,
  PRIMARY KEY (advertisement_id, link)
);

CREATE TRIGGER user_age_insert BEFORE INSERT ON User FOR EACH ROW
  SET NEW.age = TIMESTAMPDIFF(YEAR, NEW.birth_date, CURDATE());

CREATE TRIGGER user_age_update BEFORE UPDATE ON User FOR EACH ROW
  SET NEW.age = TIMESTAMPDIFF(YEAR, NEW.birth_date, CURDATE());

DELIMITER //

CREATE PROCEDURE Register_User(usertype VARCHAR(20), email VARCHAR(100), password VARCHAR(100),
  firstname VARCHAR(50), middlename VARCHAR(50), lastname VARCHAR(50), birth_date DATETIME,
  working_place_name VARCHAR(100), working_place_type VARCHAR(100), working_place_description VARCHAR(500),
  specilization VARCHAR(100), portofolio_link VARCHAR(255), years_experience INT,
  hire_date DATETIME, working_hours INT, payment_rate DECIMAL(10,2), OUT user_id INT)
BEGIN
  SET usertype = LOWER(TRIM(usertype));
  IF usertype IS NULL OR usertype NOT IN ('viewer', 'contributor', 'reviewer', 'content manager') THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'usertype must be viewer, contributor, reviewer or content manager';
  END IF;
  INSERT INTO User (email, first_name, middle_name, last_name, birth_date, password)
    VALUES (email, firstname, NULLIF(middlename, ''), lastname, birth_date, password);
  SET user_id = LAST_INSERT_ID();
  IF usertype = 'viewer' THEN
    INSERT INTO Viewer VALUES (user_id, working_place_name, working_place_type, working_place_description);
  ELSEIF usertype = 'contributor' THEN
    INSERT INTO Contributor VALUES (user_id, specilization, portofolio_link, years_experience);
  ELSE
    INSERT INTO Staff (ID, hire_date, working_hours, payment_rate, role)
      VALUES (user_id, hire_date, working_hours, payment_rate, usertype);
  END IF;
END//

CREATE PROCEDURE User_login(email VARCHAR(100), password VARCHAR(100), OUT user_id INT)
BEGIN
  SET user_id = IFNULL((SELECT u.ID FROM User u
    WHERE u.email = email AND BINARY u.password = password AND u.active = 1), 0);
END//

-- 3 reviewer, 2 content manager, 1 viewer, 0 contributor, -1 none
CREATE PROCEDURE usertypecheck(user_id INT, OUT work INT)
BEGIN
  SET work = CASE
    WHEN EXISTS (SELECT 1 FROM Staff s WHERE s.ID = user_id AND s.role = 'reviewer') THEN 3
    WHEN EXISTS (SELECT 1 FROM Staff s WHERE s.ID = user_id) THEN 2
    WHEN EXISTS (SELECT 1 FROM Viewer v WHERE v.ID = user_id) THEN 1
    WHEN EXISTS (SELECT 1 FROM Contributor c WHERE c.ID = user_id) THEN 0
    ELSE -1 END;
END//

CREATE PROCEDURE Deactivate_Profile(user_id INT)
BEGIN
  UPDATE User u SET u.active = 0 WHERE u.ID = user_id;
END//

CREATE PROCEDURE Search_Cont(fullname VARCHAR(200))
BEGIN
  SELECT u.ID, u.email, CONCAT_WS(' ', u.first_name, NULLIF(u.middle_name, ''), u.last_name) AS full_name,
         c.specialization, c.portfolio_link, c.years_of_experience
  FROM Contributor c JOIN User u ON u.ID = c.ID
  WHERE CONCAT_WS(' ', u.first_name, NULLIF(u.middle_name, ''), u.last_name) LIKE CONCAT('%', fullname, '%');
END//

CREATE PROCEDURE Order_Cont()
BEGIN
  SELECT u.ID, u.email, CONCAT_WS(' ', u.first_name, NULLIF(u.middle_name, ''), u.last_name) AS full_name,
         c.specialization, c.portfolio_link, c.years_of_experience
  FROM Contributor c JOIN User u ON u.ID = c.ID
  ORDER BY c.years_of_experience DESC;
END//

CREATE PROCEDURE view_us(fullname VARCHAR(200), OUT id INT)
BEGIN
  SET id = (SELECT c.ID FROM Contributor c JOIN User u ON u.ID = c.ID
    WHERE CONCAT_WS(' ', u.first_name, NULLIF(u.middle_name, ''), u.last_name) = fullname LIMIT 1);
END//

-- viewers see accepted original content only (status 1); an empty argument matches any
CREATE PROCEDURE Original_Content_Search(typename VARCHAR(50), categoryname VARCHAR(50))
BEGIN
  SELECT c.*, o.rating FROM Original_Content o JOIN Content c ON c.ID = o.ID
  WHERE o.status = 1 AND (IFNULL(typename, '') = '' OR c.type = typename)
    AND (IFNULL(categoryname, '') = '' OR c.category_type = categoryname);
END//

CREATE PROCEDURE Show_Original_Content(contributor_id INT)
BEGIN
  SELECT c.*, o.rating FROM Original_Content o JOIN Content c ON c.ID = o.ID
  WHERE o.status = 1 AND (contributor_id IS NULL OR c.contributer_id = contributor_id);
END//

CREATE PROCEDURE Viewer_Create_Event(city VARCHAR(100), event_date_time DATETIME, description VARCHAR(500),
  entartainer VARCHAR(100), viewer_id INT, location VARCHAR(100))
BEGIN
  DECLARE obj INT;
  INSERT INTO Notification_Object () VALUES ();
  SET obj = LAST_INSERT_ID();
  INSERT INTO Event (description, location, city, time, entertainer, notification_object_id, viewer_id)
    VALUES (description, location, city, event_date_time, entartainer, obj, viewer_id);
  INSERT INTO Announcement (sent_at, notified_person_id, notification_object_id)
    SELECT NOW(), c.ID, obj FROM Contributor c UNION ALL SELECT NOW(), s.ID, obj FROM Staff s;
END//

CREATE PROCEDURE Apply_Existing_Request(viewer_id INT, original_content_id INT)
BEGIN
  INSERT INTO Existing_Request (original_content_id, viewer_id) VALUES (original_content_id, viewer_id);
END//

-- an empty contributor id makes an unspecified request (specified = 0) for staff to assign
CREATE PROCEDURE Apply_New_Request(information VARCHAR(500), contributor_id VARCHAR(11), viewer_id INT)
BEGIN
  DECLARE obj INT;
  SET contributor_id = NULLIF(TRIM(contributor_id), '');
  INSERT INTO Notification_Object () VALUES ();
  SET obj = LAST_INSERT_ID();
  INSERT INTO New_Request (specified, information, viewer_id, notif_obj_id, contributer_id)
    VALUES (contributor_id IS NOT NULL, information, viewer_id, obj, contributor_id);
  IF contributor_id IS NOT NULL THEN
    INSERT INTO Announcement (sent_at, notified_person_id, notification_object_id) VALUES (NOW(), contributor_id, obj);
  END IF;
END//

-- a request a contributor accepted stays
CREATE PROCEDURE Delete_New_Request(request_id INT, viewer_id INT)
BEGIN
  DELETE FROM Notification_Object WHERE ID IN
    (SELECT r.notif_obj_id FROM New_Request r WHERE r.ID = request_id AND r.viewer_id = viewer_id AND IFNULL(r.accept_status, 0) = 0);
END//

CREATE PROCEDURE Rating_Original_Content(orignal_content_id INT, rating_value INT, viewer_id INT)
BEGIN
  INSERT INTO Rate (viewer_id, original_content_id, date, rating) VALUES (viewer_id, orignal_content_id, NOW(), rating_value)
    ON DUPLICATE KEY UPDATE date = NOW(), rating = rating_value;
  UPDATE Original_Content o SET o.rating = (SELECT AVG(r.rating) FROM Rate r WHERE r.original_content_id = o.ID)
    WHERE o.ID = orignal_content_id;
END//

CREATE PROCEDURE Write_Comment(comment_text VARCHAR(500), viewer_id INT, original_content_id INT, written_time DATETIME)
BEGIN
  INSERT INTO Comment (Viewer_id, original_content_id, date, text) VALUES (viewer_id, original_content_id, written_time, comment_text);
END//

CREATE PROCEDURE Edit_Comment(comment_text VARCHAR(500), viewer_id INT, original_content_id INT,
  last_written_time DATETIME, updated_written_time DATETIME)
BEGIN
  UPDATE Comment c SET c.text = comment_text, c.date = updated_written_time
  WHERE c.Viewer_id = viewer_id AND c.original_content_id = original_content_id AND c.date = last_written_time;
END//

CREATE PROCEDURE Delete_Commentt(viewer_id INT, original_content_id INT, written_time DATETIME)
BEGIN
  DELETE FROM Comment WHERE Comment.Viewer_id = viewer_id
    AND Comment.original_content_id = original_content_id AND Comment.date = written_time;
END//

CREATE PROCEDURE Delete_CommentText(viewer_id INT, original_content_id INT, Text VARCHAR(500))
BEGIN
  DELETE FROM Comment WHERE Comment.Viewer_id = viewer_id
    AND Comment.original_content_id = original_content_id AND Comment.text = Text;
END//

CREATE PROCEDURE Create_Ads(viewer_id INT, description VARCHAR(500), location VARCHAR(100))
BEGIN
  INSERT INTO Advertisement (description, location, viewer_id) VALUES (description, location, viewer_id);
END//

CREATE PROCEDURE Edit_Ad(Ad_id INT, description VARCHAR(500), location VARCHAR(100), viewer_id INT)
BEGIN
  UPDATE Advertisement a SET a.description = description, a.location = location WHERE a.ID = Ad_id AND a.viewer_id = viewer_id;
END//

CREATE PROCEDURE Delete_Ads(ad_id INT, viewer_id INT)
BEGIN
  DELETE FROM Advertisement WHERE Advertisement.ID = ad_id AND Advertisement.viewer_id = viewer_id;
END//

-- the drop-down lists send the string 'null' for no category or subcategory
CREATE PROCEDURE Upload_Original_Content(type_id VARCHAR(50), subcategory_name VARCHAR(50), category_id VARCHAR(50),
  contributor_id INT, link VARCHAR(4000))
BEGIN
  DECLARE content_id INT;
  IF CHAR_LENGTH(link) <= 50 THEN
    INSERT INTO Content (link, uploaded_at, contributer_id, category_type, subcategory_name, type)
      VALUES (link, NOW(), contributor_id, NULLIF(category_id, 'null'), NULLIF(subcategory_name, 'null'), type_id);
    SET content_id = LAST_INSERT_ID();
    INSERT INTO Original_Content (ID) VALUES (content_id);
    INSERT INTO to_be_reviewed (ID) VALUES (content_id);
  END IF;
END//

-- pending: not answered yet, or accepted and still without its new content
CREATE PROCEDURE Receive_New_Requests(contributor_id INT, request_id INT)
BEGIN
  SELECT r.* FROM New_Request r
  WHERE r.contributer_id = contributor_id AND (request_id IS NULL OR r.ID = request_id)
    AND (r.accept_status IS NULL OR r.accept_status = 1 AND NOT EXISTS (SELECT 1 FROM New_Content c WHERE c.new_request_id = r.ID));
END//

-- accept_status: 1 accepts, 0 rejects
CREATE PROCEDURE Respond_New_Request(contributor_id INT, accept_status INT, request_id INT)
BEGIN
  UPDATE New_Request r SET r.accept_status = accept_status
  WHERE r.ID = request_id AND r.contributer_id = contributor_id AND r.accept_status IS NULL;
END//

CREATE PROCEDURE Upload_New_Content(subcategory_name VARCHAR(50), category_id VARCHAR(50), contributor_id INT,
  link VARCHAR(4000), new_request_id INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM New_Request r
      WHERE r.ID = new_request_id AND r.contributer_id = contributor_id AND r.accept_status = 1) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'This request is not one you accepted';
  END IF;
  IF CHAR_LENGTH(link) <= 50 THEN
    INSERT INTO Content (link, uploaded_at, contributer_id, category_type, subcategory_name)
      VALUES (link, NOW(), contributor_id, NULLIF(category_id, 'null'), NULLIF(subcategory_name, 'null'));
    INSERT INTO New_Content (ID, new_request_id) VALUES (LAST_INSERT_ID(), new_request_id);
  END IF;
END//

-- content can be deleted while it waits for its review (or is not original content)
CREATE PROCEDURE Delete_Content(content_id INT)
BEGIN
  DELETE FROM Content WHERE Content.ID = content_id
    AND (Content.ID IN (SELECT t.ID FROM to_be_reviewed t) OR Content.ID NOT IN (SELECT o.ID FROM Original_Content o));
END//

CREATE PROCEDURE Send_Message(msg_text VARCHAR(4000), viewer_id INT, contributor_id INT, sender_type BOOLEAN, sent_at DATETIME)
BEGIN
  INSERT INTO Message (sent_at, contributer_id, viewer_id, sender_type, text)
    SELECT sent_at, contributor_id, v.ID, sender_type, msg_text FROM Viewer v
    WHERE v.ID = viewer_id AND CHAR_LENGTH(msg_text) <= 50;
END//

CREATE PROCEDURE Show_Message(contributor_id INT)
BEGIN
  SELECT m.sent_at, m.contributer_id, m.viewer_id, m.sender_type, m.read_at, m.text, m.read_status
  FROM Message m WHERE m.contributer_id = contributor_id ORDER BY m.sent_at;
END//

-- a contributor gets two result sets (requests, then events); anyone else the events only
CREATE PROCEDURE Show_Notification(user_id INT)
BEGIN
  IF EXISTS (SELECT 1 FROM Contributor c WHERE c.ID = user_id) THEN
    SELECT a.sent_at, r.ID, r.information FROM Announcement a
      JOIN New_Request r ON r.notif_obj_id = a.notification_object_id
    WHERE a.notified_person_id = user_id ORDER BY a.sent_at;
  END IF;
  SELECT a.sent_at, e.notification_object_id, e.description, e.location, e.city, e.time, e.entertainer
  FROM Announcement a JOIN Event e ON e.notification_object_id = a.notification_object_id
  WHERE a.notified_person_id = user_id ORDER BY a.sent_at;
END//

CREATE PROCEDURE Staff_Create_Type(type_name VARCHAR(50))
BEGIN
  INSERT INTO Content_Type (type) VALUES (type_name);
END//

CREATE PROCEDURE Staff_Create_Category(category_name VARCHAR(50))
BEGIN
  INSERT INTO Category (type) SELECT category_name FROM DUAL
    WHERE NOT EXISTS (SELECT 1 FROM Category c WHERE c.type = category_name);
END//

CREATE PROCEDURE Staff_Create_SubCategory(category_name VARCHAR(50), subcategory_name VARCHAR(50))
BEGIN
  INSERT INTO Sub_Category (category_type, name) VALUES (category_name, subcategory_name);
END//

CREATE PROCEDURE Show_Possible_Contributors()
BEGIN
  SELECT u.email, COUNT(r.ID) AS accepted_requests
  FROM Contributor c JOIN User u ON u.ID = c.ID
    LEFT JOIN New_Request r ON r.contributer_id = c.ID AND r.accept_status = 1
  GROUP BY c.ID, u.email ORDER BY accepted_requests DESC;
END//

CREATE PROCEDURE Assign_Contributor_Request(contributor_id INT, new_request_id INT)
BEGIN
  UPDATE New_Request r SET r.contributer_id = contributor_id, r.specified = 1
  WHERE r.ID = new_request_id AND r.specified = 0;
  IF ROW_COUNT() > 0 THEN
    INSERT INTO Announcement (sent_at, notified_person_id, notification_object_id)
      SELECT NOW(), contributor_id, r.notif_obj_id FROM New_Request r WHERE r.ID = new_request_id;
  END IF;
END//

CREATE PROCEDURE Most_Requested_Content()
BEGIN
  SELECT e.original_content_id, COUNT(*) AS requests FROM Existing_Request e
  GROUP BY e.original_content_id ORDER BY requests DESC;
END//

CREATE PROCEDURE Workingplace_Category_Relation()
BEGIN
  SELECT v.working_place, c.category_type, COUNT(*) AS requests
  FROM Existing_Request e JOIN Viewer v ON v.ID = e.viewer_id JOIN Content c ON c.ID = e.original_content_id
  GROUP BY v.working_place, c.category_type ORDER BY requests DESC;
END//

-- an accepted content waits for a content manager, a rejected one goes no further
CREATE PROCEDURE reviewer_filter_content(reviewer_id INT, original_content INT, status BOOLEAN)
BEGIN
  IF EXISTS (SELECT 1 FROM to_be_reviewed t WHERE t.ID = original_content)
     AND EXISTS (SELECT 1 FROM Staff s WHERE s.ID = reviewer_id AND s.role = 'reviewer') THEN
    UPDATE Original_Content o SET o.reviewer_id = reviewer_id, o.review_status = status WHERE o.ID = original_content;
    IF status THEN
      INSERT INTO to_be_filtered (ID) VALUES (original_content);
    END IF;
    DELETE FROM to_be_reviewed WHERE to_be_reviewed.ID = original_content;
  END IF;
END//

CREATE PROCEDURE content_manager_filter_content(content_manager_id INT, original_content INT, status BOOLEAN)
BEGIN
  IF EXISTS (SELECT 1 FROM to_be_filtered t WHERE t.ID = original_content)
     AND EXISTS (SELECT 1 FROM Staff s WHERE s.ID = content_manager_id AND s.role = 'content manager') THEN
    UPDATE Original_Content o SET o.content_manager_id = content_manager_id, o.status = status WHERE o.ID = original_content;
    DELETE FROM to_be_filtered WHERE to_be_filtered.ID = original_content;
  END IF;
END//

DELIMITER ;
